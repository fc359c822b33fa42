/*
 * Three int-backed order state enums; the same names carry different numbers across them, e.g.
 * Printed is 2 in OrderStatus but 1 in OrderUpdateType.
 */
namespace DbApi
{
	using System.Runtime.InteropServices;


	public enum OrderStatus : int
	{
		None = 0,
		Unprinted = 1,
		Printed = 2,
		Cancelled = 3,
	}

	[ComVisible(true)]
	public enum OrderUpdateType : int
	{
		None = 0,
		Printed = 1,
		Unprinted = 2,
		Canceled = 3,
		Uncanceled = 4,
	}

	public enum OrderStatusSS : int
	{
		None = 0,
		awaiting_payment = 1,
		awaiting_shipment = 2,
		shipped = 3,
		on_hold = 4,
		cancelled = 5
	}
}
