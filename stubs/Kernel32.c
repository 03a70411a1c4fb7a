/*
 * Stand-in for the Windows Kernel32.dll, so that NamedEvent runs under Mono: CreateEventA,
 * OpenEventA and SetEvent over a table of named events in this process, and nothing else.
 */
#include <stdlib.h>
#include <string.h>

typedef struct Event {
	/* Mono's WaitHandle.Close reads the first int of a handle as its handle type: it stays 0. */
	int unused;
	int manualReset;
	int signalled;
	char *name;
	struct Event *next;
} Event;

static Event *events;

static Event *FindEvent(const char *name)
{
	for (Event *event = events; event != NULL && name != NULL; event = event->next)
		if (event->name != NULL && strcmp(event->name, name) == 0)
			return event;
	return NULL;
}

/* An event of that name already there is returned as it is, its flags ignored. */
Event *CreateEventA(void *security, int manualReset, int initialState, const char *name)
{
	(void)security;
	Event *event = FindEvent(name);
	if (event != NULL)
		return event;
	event = calloc(1, sizeof(Event));
	event->manualReset = manualReset;
	event->signalled = initialState;
	event->name = name != NULL ? strdup(name) : NULL;
	event->next = events;
	events = event;
	return event;
}

Event *OpenEventA(unsigned int desiredAccess, int inherit, const char *name)
{
	(void)desiredAccess;
	(void)inherit;
	return FindEvent(name);
}

int SetEvent(Event *event)
{
	if (event == NULL)
		return 0;
	event->signalled = 1;
	return 1;
}
