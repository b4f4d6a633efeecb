/*
 * Internal enum of three drawing stages, valued 0 to 2 in declaration order.
 */
using System.Windows;
using A;

namespace A
{
	internal enum DrawingStage
	{
		First,
		Second,
		Third
	}
}
