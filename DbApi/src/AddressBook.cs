/*
 * COM-visible enum with three address book settings, numbered zero to two.
 */
namespace DbApi
{
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum AddressBook
	{
		None = 0,
		Printed = 1,
		All = 2
	}
}
