/*
 * Two-state enumeration where NOT_RAISED is 0 and RAISED is 1.
 */
namespace lorsaRen;

public enum Antenna
{
	NOT_RAISED = 0,
	RAISED = 1
};
