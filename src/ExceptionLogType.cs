/*
 * Names four places an exception log can be written to.
 */
namespace UtilityClassLibrary
{

	public enum ExceptionLogType { TextFile, EventLog, Email, WebSite }
}
