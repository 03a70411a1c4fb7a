/*
 * Stand-in for the acquisition vendor's ExportedAcquisitions.dll, so that RawFileAccessor runs
 * under Mono. It is not the vendor's reader: its raw file is a text file with one line per
 * acquisition function, the line holding that function's compound name (empty for none).
 * UtilityClassLibrary.dll.config maps the DLL's mangled entry points onto these plain names.
 */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* RawFileAccessor declares the member entry points ThisCall; on x86 that passes the instance in ECX. */
#if defined(__i386__)
#define THISCALL __attribute__((thiscall))
#else
#define THISCALL
#endif

typedef struct {
	char **compounds;
	unsigned int count;
} RawFile;

RawFile *CreateInstance(void)
{
	return calloc(1, sizeof(RawFile));
}

void THISCALL CloseRawFile(RawFile *self)
{
	for (unsigned int i = 0; i < self->count; i++)
		free(self->compounds[i]);
	free(self->compounds);
	self->compounds = NULL;
	self->count = 0;
}

void DestroyInstance(RawFile *self)
{
	if (self == NULL)
		return;
	CloseRawFile(self);
	free(self);
}

/* Returns 0 when the file was opened and read, non-zero when it can't be. */
int THISCALL OpenRawFile(RawFile *self, const char *path)
{
	FILE *file = fopen(path, "r");
	if (file == NULL)
		return 1;
	CloseRawFile(self);
	char *line = NULL;
	size_t size = 0;
	while (getline(&line, &size, file) != -1) {
		line[strcspn(line, "\r\n")] = '\0';
		self->compounds = realloc(self->compounds, (self->count + 1) * sizeof(char *));
		self->compounds[self->count++] = strdup(line);
	}
	free(line);
	fclose(file);
	return 0;
}

unsigned int THISCALL FunctionCount(const RawFile *self)
{
	return self->count;
}

unsigned int THISCALL AnalogCount(const RawFile *self)
{
	(void)self;
	return 0;
}

/* The compound of the 0-based function i: an empty string for a function without one. */
const char *THISCALL GetCompoundAt(const RawFile *self, unsigned int i)
{
	return i < self->count ? self->compounds[i] : NULL;
}
