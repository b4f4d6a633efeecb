/*
 * Internal enum of four drawing kinds, valued 0 to 3 in declaration order.
 */
using System.Windows;
using A;

namespace A
{
	internal enum DrawingKind
	{
		First,
		Second,
		Third,
		Fourth
	}
}
