/*
 * Converts an array of a numeric or time type into a caller-supplied double buffer. CopyToDoubles
 * picks a typed Copy overload by comparing T with each supported type, casts the generic array
 * through object to that type, and hands off; any type not listed throws. Every overload returns
 * early for a count below one, then pins both arrays and writes the first count elements. The
 * pointer loops do no bounds checks, so both arrays must hold at least count elements.
 * TypedDoubleList.GetAsDoubles is the caller shown here.
 */
using System;
using System.Runtime.CompilerServices;

namespace A {
	internal static class DoubleArrayConverter {
		/// <summary>
		/// The cast through object is valid only because the matching branch has already proved T
		/// is exactly that element type. Decimal is handled last by inverting the check, so any
		/// other T, string for example, reaches the throw.
		/// </summary>
		internal static void CopyToDoubles<T>(T[] source, double[] destination, int count) where T : IComparable
		{
			if (typeof(T) == typeof(double))
			{
				DoubleArrayConverter.Copy((double[])(object)source, destination, count);
				return;
			}
			if (typeof(T) == typeof(float))
			{
				DoubleArrayConverter.Copy((float[])(object)source, destination, count);
				return;
			}
			if (typeof(T) == typeof(int))
			{
				DoubleArrayConverter.Copy((int[])(object)source, destination, count);
				return;
			}
			if (typeof(T) == typeof(uint))
			{
				DoubleArrayConverter.Copy((uint[])(object)source, destination, count);
				return;
			}
			if (typeof(T) == typeof(long))
			{
				DoubleArrayConverter.Copy((long[])(object)source, destination, count);
				return;
			}
			if (typeof(T) == typeof(ulong))
			{
				DoubleArrayConverter.Copy((ulong[])(object)source, destination, count);
				return;
			}
			if (typeof(T) == typeof(short))
			{
				DoubleArrayConverter.Copy((short[])(object)source, destination, count);
				return;
			}
			if (typeof(T) == typeof(ushort))
			{
				DoubleArrayConverter.Copy((ushort[])(object)source, destination, count);
				return;
			}
			if (typeof(T) == typeof(byte))
			{
				DoubleArrayConverter.Copy((byte[])(object)source, destination, count);
				return;
			}
			if (typeof(T) == typeof(sbyte))
			{
				DoubleArrayConverter.Copy((sbyte[])(object)source, destination, count);
				return;
			}
			if (typeof(T) == typeof(DateTime))
			{
				DoubleArrayConverter.Copy((DateTime[])(object)source, destination, count);
				return;
			}
			if (typeof(T) == typeof(TimeSpan))
			{
				DoubleArrayConverter.Copy((TimeSpan[])(object)source, destination, count);
				return;
			}
			if (typeof(T) != typeof(decimal))
			{
				throw new InvalidOperationException("Cannot convert type " + typeof(T) + "[] to double[]");
			}
			DoubleArrayConverter.Copy((decimal[])(object)source, destination, count);
		}

		private unsafe static void Copy(double[] source, double[] destination, int count)
		{
			// A count of zero or less leaves the destination untouched. It also keeps the
			// &array[0] pinning below from throwing IndexOutOfRangeException on an empty array.
			if (count < 1)
			{
				return;
			}
			fixed (double* destinationPtr = &destination[0])
			{
				fixed (double* sourcePtr = &source[0])
				{
					// Both sides are doubles, so the pointers go in as byte pointers and the last
					// argument is count * 8, the byte size of count doubles; a count of 3 gives
					// 24.
					IOC.D((byte*)sourcePtr, 0, (byte*)destinationPtr, 0, count * 8);
				}
			}
		}

		private unsafe static void Copy(float[] source, double[] destination, int count)
		{
			if (count < 1)
			{
				return;
			}
			fixed (double* destinationPtr = &destination[0])
			{
				fixed (float* sourcePtr = &source[0])
				{
					for (int i = 0; i < count; i++)
					{
						// Float widens to double exactly, so no rounding happens here.
						destinationPtr[i] = sourcePtr[i];
					}
				}
			}
		}

		private unsafe static void Copy(int[] source, double[] destination, int count)
		{
			if (count < 1)
			{
				return;
			}
			fixed (double* destinationPtr = &destination[0])
			{
				fixed (int* sourcePtr = &source[0])
				{
					for (int i = 0; i < count; i++)
					{
						destinationPtr[i] = sourcePtr[i];
					}
				}
			}
		}

		private unsafe static void Copy(uint[] source, double[] destination, int count)
		{
			if (count < 1)
			{
				return;
			}
			fixed (double* destinationPtr = &destination[0])
			{
				fixed (uint* sourcePtr = &source[0])
				{
					for (int i = 0; i < count; i++)
					{
						destinationPtr[i] = sourcePtr[i];
					}
				}
			}
		}

		private unsafe static void Copy(long[] source, double[] destination, int count)
		{
			if (count < 1)
			{
				return;
			}
			fixed (double* destinationPtr = &destination[0])
			{
				fixed (long* sourcePtr = &source[0])
				{
					for (int i = 0; i < count; i++)
					{
						// A long whose magnitude is above 2^53 rounds to the nearest double;
						// 9007199254740993 becomes 9007199254740992.
						destinationPtr[i] = sourcePtr[i];
					}
				}
			}
		}

		private unsafe static void Copy(ulong[] source, double[] destination, int count)
		{
			if (count < 1)
			{
				return;
			}
			fixed (double* destinationPtr = &destination[0])
			{
				fixed (ulong* sourcePtr = &source[0])
				{
					for (int i = 0; i < count; i++)
					{
						// A ulong above 2^53 rounds in the same way; ulong.MaxValue becomes 2^64.
						destinationPtr[i] = sourcePtr[i];
					}
				}
			}
		}

		private unsafe static void Copy(short[] source, double[] destination, int count)
		{
			if (count < 1)
			{
				return;
			}
			fixed (double* destinationPtr = &destination[0])
			{
				fixed (short* sourcePtr = &source[0])
				{
					for (int i = 0; i < count; i++)
					{
						destinationPtr[i] = sourcePtr[i];
					}
				}
			}
		}

		private unsafe static void Copy(ushort[] source, double[] destination, int count)
		{
			if (count < 1)
			{
				return;
			}
			fixed (double* destinationPtr = &destination[0])
			{
				fixed (ushort* sourcePtr = &source[0])
				{
					for (int i = 0; i < count; i++)
					{
						destinationPtr[i] = sourcePtr[i];
					}
				}
			}
		}

		private unsafe static void Copy(byte[] source, double[] destination, int count)
		{
			if (count < 1)
			{
				return;
			}
			fixed (double* destinationPtr = &destination[0])
			{
				fixed (byte* sourcePtr = &source[0])
				{
					for (int i = 0; i < count; i++)
					{
						destinationPtr[i] = sourcePtr[i];
					}
				}
			}
		}

		private unsafe static void Copy(sbyte[] source, double[] destination, int count)
		{
			if (count < 1)
			{
				return;
			}
			fixed (double* destinationPtr = &destination[0])
			{
				fixed (sbyte* sourcePtr = &source[0])
				{
					for (int i = 0; i < count; i++)
					{
						destinationPtr[i] = sourcePtr[i];
					}
				}
			}
		}

		private unsafe static void Copy(DateTime[] source, double[] destination, int count)
		{
			if (count < 1)
			{
				return;
			}
			fixed (double* destinationPtr = &destination[0])
			{
				fixed (DateTime* sourcePtr = &source[0])
				{
					for (int i = 0; i < count; i++)
					{
						// A date is stored as its tick count, a long in 100-nanosecond units, so
						// dates keep their order as doubles. Converting back needs the same tick
						// interpretation.
						destinationPtr[i] = sourcePtr[i].Ticks;
					}
				}
			}
		}

		private unsafe static void Copy(TimeSpan[] source, double[] destination, int count)
		{
			if (count < 1)
			{
				return;
			}
			fixed (double* destinationPtr = &destination[0])
			{
				fixed (TimeSpan* sourcePtr = &source[0])
				{
					for (int i = 0; i < count; i++)
					{
						// A TimeSpan also becomes ticks, so one second is stored as 10000000.
						destinationPtr[i] = sourcePtr[i].Ticks;
					}
				}
			}
		}

		private unsafe static void Copy(decimal[] source, double[] destination, int count)
		{
			if (count < 1)
			{
				return;
			}
			fixed (double* destinationPtr = &destination[0])
			{
				fixed (decimal* sourcePtr = &source[0])
				{
					for (int i = 0; i < count; i++)
					{
						// The explicit decimal-to-double cast rounds to the nearest double, so
						// 0.1m becomes the double closest to 0.1.
						destinationPtr[i] = (double)sourcePtr[i];
					}
				}
			}
		}
	}
}
