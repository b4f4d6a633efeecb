/*
 * Declares the managed side of a native licensing library: static extern imports for typed
 * vectors, nullable values, calendar dates, license contracts and errors, a decoder, cryptographic
 * helpers, an application license and credential functions, plus nested classes holding callback
 * delegates and pending-exception state. Native objects come from imports that return a raw
 * IntPtr. They are passed back, wrapped in a HandleRef, to member imports and to the delete import
 * for their type. Strings cross either in the default Ansi form or as UTF-16 where
 * MarshalAs(LPWStr) is present. Each explicit static constructor passes a numeric id to
 * NativeInvoker.Invoke before its type's static members are first used.
 */
using System;
using System.Runtime.InteropServices;


/// <summary>
/// Every shown member is static except the empty public constructor, so instances carry no state.
/// Because the class declares an explicit static constructor, the runtime runs that constructor
/// exactly once, before the first call to any member, and that includes the first call to any
/// extern import below.
/// </summary>
internal class LicensingNative {
  /// <summary>
  /// Initialized to null, so loading LicensingNative creates no ExceptionCallbacks instance and
  /// does not by itself run that nested class's static constructor. That constructor runs only when
  /// the nested type is first instantiated or one of its own static members is touched. Being
  /// static, the field is shared by every caller in the process.
  /// </summary>
  protected static LicensingNative.ExceptionCallbacks exceptionCallbacks = null;

  /// <summary>
  /// Same pattern as the exception field: a null default that leaves the StringCallbacks static
  /// constructor unrun until that nested type is first used on its own.
  /// </summary>
  protected static LicensingNative.StringCallbacks stringCallbacks = null;

  /// <summary>
  /// Null by default, like the two fields above; nothing in this class assigns it, so it stays null
  /// unless code elsewhere stores an instance here.
  /// </summary>
  protected static LicensingNative.WStringCallbacks wstringCallbacks = null;

  /// <summary>
  /// The library is named without a file extension, so the runtime adds the platform's suffix and
  /// prefix when probing for it. EntryPoint binds each managed name to an exact exported symbol, so
  /// a managed method can be renamed freely but the string must match the export character for
  /// character, or the first call throws EntryPointNotFoundException. HandleRef pairs a raw pointer
  /// with its managed owner and keeps that owner reachable until the call returns, so a finalizer
  /// cannot release the native object mid-call.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_Clear___")]
  public static extern void Vectorc_Clear(HandleRef self);

  /// <summary>
  /// With no CharSet given, DllImport uses the Ansi character set, so a 16-bit C# char is passed as
  /// a single byte. Only characters representable in that single-byte form keep their value. For
  /// raw values in the 0–255 range, the Vectoruc imports taking byte are the exact-width
  /// alternative with no conversion step.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_Add___")]
  public static extern void Vectorc_Add(HandleRef self, char value);

  /// <summary>
  /// Size and capacity return 32-bit unsigned values, while every index and count parameter in this
  /// family is a signed int. A loop over items must convert between the two: with size 3 the valid
  /// indexes are 0, 1 and 2, and (int)size - 1 gives 2. With size 0 that expression is -1 and the
  /// loop body must not run at all.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_size___")]
  public static extern uint Vectorc_size(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_capacity___")]
  public static extern uint Vectorc_capacity(HandleRef self);

  /// <summary>
  /// Reserve takes its capacity as uint, while the capacity constructor below takes int. A negative
  /// int cast to uint becomes a very large request, for example -1 becomes 4,294,967,295, so
  /// callers converting between the two forms must check the sign first.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_reserve___")]
  public static extern void Vectorc_reserve(HandleRef self, uint capacity);

  /// <summary>
  /// Three constructor forms are told apart by the numeric suffix in their names: no argument, an
  /// existing vector's handle, or an int capacity. All three return the new object only as a raw
  /// IntPtr. The caller must wrap it in a HandleRef before passing it to any member import here.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectorc__SWIG_0___")]
  public static extern IntPtr new_Vectorc__SWIG_0();

  /// <summary>
  /// The only input is another vector's handle, and the result comes back in the same raw IntPtr
  /// form as the other constructors. If two vectors result, each pointer goes to delete_Vectorc
  /// separately; passing one pointer to delete twice releases the same object twice.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectorc__SWIG_1___")]
  public static extern IntPtr new_Vectorc__SWIG_1(HandleRef other);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectorc__SWIG_2___")]
  public static extern IntPtr new_Vectorc__SWIG_2(int capacity);

  /// <summary>
  /// For a value element type such as char, the managed side receives an independent value either
  /// way, because a char return is copied out of the call. The getitemcopy and getitem imports
  /// therefore look the same to callers of this signature.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_getitemcopy___")]
  public static extern char Vectorc_getitemcopy(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_getitem___")]
  public static extern char Vectorc_getitem(HandleRef self, int index);

  /// <summary>
  /// Argument order is handle, index, value. Passing a char where the int index is expected
  /// compiles, because char converts to int implicitly, so swapped arguments are not caught at
  /// compile time.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_setitem___")]
  public static extern void Vectorc_setitem(HandleRef self, int index, char value);

  /// <summary>
  /// Both parameters are untyped HandleRef values, so the compiler cannot tell a Vectorc handle
  /// from a handle to any other native type here. Passing, say, a Vectord handle as values compiles
  /// and is only caught, if at all, on the native side.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_AddRange___")]
  public static extern void Vectorc_AddRange(HandleRef self, HandleRef values);

  /// <summary>
  /// The range is given as a start index and a count, not as start and end. For items 2, 3 and 4,
  /// pass index 2 and count 3. The result is a raw IntPtr in the same form the constructors return,
  /// so it needs the same wrapping and deletion as any other vector pointer.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_GetRange___")]
  public static extern IntPtr Vectorc_GetRange(HandleRef self, int index, int count);

  /// <summary>
  /// Unlike Add, Insert takes the index before the value. An insert at index equal to the current
  /// size targets the position after the last item; any larger index lies outside the vector.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_Insert___")]
  public static extern void Vectorc_Insert(HandleRef self, int index, char value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_InsertRange___")]
  public static extern void Vectorc_InsertRange(HandleRef self, int index, HandleRef values);

  /// <summary>
  /// RemoveAt takes one position; RemoveRange below takes a start and a count with the same meaning
  /// as in GetRange. RemoveRange(self, 0, 2) on a five-item vector names the first two items and
  /// leaves the last three.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_RemoveAt___")]
  public static extern void Vectorc_RemoveAt(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_RemoveRange___")]
  public static extern void Vectorc_RemoveRange(HandleRef self, int index, int count);

  /// <summary>
  /// Repeat takes no self handle, so it acts on no existing vector and returns a fresh raw pointer.
  /// Its parameter order is value then count, the reverse of the index-first order the member
  /// imports use.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_Repeat___")]
  public static extern IntPtr Vectorc_Repeat(char value, int count);

  /// <summary>
  /// The numeric suffix separates the two Reverse forms: _SWIG_0 takes only the handle and covers
  /// the whole vector, while _SWIG_1 adds a start index and count in the same form GetRange uses.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_Reverse__SWIG_0___")]
  public static extern void Vectorc_Reverse__SWIG_0(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_Reverse__SWIG_1___")]
  public static extern void Vectorc_Reverse__SWIG_1(HandleRef self, int index, int count);

  /// <summary>
  /// SetRange takes a start index and a second vector's handle, where GetRange takes a count. The
  /// number of items written is set by the size of the values vector, not by an argument here.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_SetRange___")]
  public static extern void Vectorc_SetRange(HandleRef self, int index, HandleRef values);

  /// <summary>
  /// A bool return with no MarshalAs uses the 4-byte Win32 BOOL form, so the native export must
  /// return a 32-bit value in which any nonzero result becomes true. The same rule holds for every
  /// bool return and bool parameter in this class.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_Contains___")]
  public static extern bool Vectorc_Contains(HandleRef self, char value);

  /// <summary>
  /// IndexOf and LastIndexOf return a signed int position, so a negative result is possible. Both
  /// search for the same value but from opposite ends: on a vector holding a, b, a, the first
  /// yields 0 and the second yields 2 for a.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_IndexOf___")]
  public static extern int Vectorc_IndexOf(HandleRef self, char value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_LastIndexOf___")]
  public static extern int Vectorc_LastIndexOf(HandleRef self, char value);

  /// <summary>
  /// Remove takes a value rather than a position and reports success as a bool, unlike RemoveAt,
  /// which returns nothing.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorc_Remove___")]
  public static extern bool Vectorc_Remove(HandleRef self, char value);

  /// <summary>
  /// Releases the native object behind self. Each pointer returned by a Vectorc constructor,
  /// GetRange or Repeat is passed here once. After the call the pointer must not reach any other
  /// import, since the object it named is gone.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_Vectorc___")]
  public static extern void delete_Vectorc(HandleRef self);

  /// <summary>
  /// The byte-element family has the same member set and parameter order as the char family above,
  /// but its values cross as exact 8-bit unsigned integers with no character-set conversion.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_Clear___")]
  public static extern void Vectoruc_Clear(HandleRef self);

  /// <summary>
  /// The value goes across exactly as given, 0 through 255, so binary data keeps every bit it would
  /// lose or alter in the char vector's Ansi conversion.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_Add___")]
  public static extern void Vectoruc_Add(HandleRef self, byte value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_size___")]
  public static extern uint Vectoruc_size(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_capacity___")]
  public static extern uint Vectoruc_capacity(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_reserve___")]
  public static extern void Vectoruc_reserve(HandleRef self, uint capacity);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectoruc__SWIG_0___")]
  public static extern IntPtr new_Vectoruc__SWIG_0();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectoruc__SWIG_1___")]
  public static extern IntPtr new_Vectoruc__SWIG_1(HandleRef other);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectoruc__SWIG_2___")]
  public static extern IntPtr new_Vectoruc__SWIG_2(int capacity);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_getitemcopy___")]
  public static extern byte Vectoruc_getitemcopy(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_getitem___")]
  public static extern byte Vectoruc_getitem(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_setitem___")]
  public static extern void Vectoruc_setitem(HandleRef self, int index, byte value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_AddRange___")]
  public static extern void Vectoruc_AddRange(HandleRef self, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_GetRange___")]
  public static extern IntPtr Vectoruc_GetRange(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_Insert___")]
  public static extern void Vectoruc_Insert(HandleRef self, int index, byte value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_InsertRange___")]
  public static extern void Vectoruc_InsertRange(HandleRef self, int index, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_RemoveAt___")]
  public static extern void Vectoruc_RemoveAt(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_RemoveRange___")]
  public static extern void Vectoruc_RemoveRange(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_Repeat___")]
  public static extern IntPtr Vectoruc_Repeat(byte value, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_Reverse__SWIG_0___")]
  public static extern void Vectoruc_Reverse__SWIG_0(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_Reverse__SWIG_1___")]
  public static extern void Vectoruc_Reverse__SWIG_1(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_SetRange___")]
  public static extern void Vectoruc_SetRange(HandleRef self, int index, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_Contains___")]
  public static extern bool Vectoruc_Contains(HandleRef self, byte value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_IndexOf___")]
  public static extern int Vectoruc_IndexOf(HandleRef self, byte value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_LastIndexOf___")]
  public static extern int Vectoruc_LastIndexOf(HandleRef self, byte value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectoruc_Remove___")]
  public static extern bool Vectoruc_Remove(HandleRef self, byte value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_Vectoruc___")]
  public static extern void delete_Vectoruc(HandleRef self);

  /// <summary>
  /// The int-element family repeats the vector shape. Element values cross unchanged as 32-bit
  /// signed integers, while size and capacity are still returned as uint like every other vector
  /// here.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_Clear___")]
  public static extern void Vectori_Clear(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_Add___")]
  public static extern void Vectori_Add(HandleRef self, int value);

  /// <summary>
  /// The element type is int but the count is uint; a sum of elements and a count of elements
  /// therefore need different types in managed code, and mixing them in one expression requires an
  /// explicit cast.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_size___")]
  public static extern uint Vectori_size(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_capacity___")]
  public static extern uint Vectori_capacity(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_reserve___")]
  public static extern void Vectori_reserve(HandleRef self, uint capacity);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectori__SWIG_0___")]
  public static extern IntPtr new_Vectori__SWIG_0();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectori__SWIG_1___")]
  public static extern IntPtr new_Vectori__SWIG_1(HandleRef other);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectori__SWIG_2___")]
  public static extern IntPtr new_Vectori__SWIG_2(int capacity);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_getitemcopy___")]
  public static extern int Vectori_getitemcopy(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_getitem___")]
  public static extern int Vectori_getitem(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_setitem___")]
  public static extern void Vectori_setitem(HandleRef self, int index, int value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_AddRange___")]
  public static extern void Vectori_AddRange(HandleRef self, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_GetRange___")]
  public static extern IntPtr Vectori_GetRange(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_Insert___")]
  public static extern void Vectori_Insert(HandleRef self, int index, int value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_InsertRange___")]
  public static extern void Vectori_InsertRange(HandleRef self, int index, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_RemoveAt___")]
  public static extern void Vectori_RemoveAt(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_RemoveRange___")]
  public static extern void Vectori_RemoveRange(HandleRef self, int index, int count);

  /// <summary>
  /// Both parameters are int, so swapping value and count compiles silently. Repeat(5, 3) and
  /// Repeat(3, 5) name different vectors, and no type check tells them apart.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_Repeat___")]
  public static extern IntPtr Vectori_Repeat(int value, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_Reverse__SWIG_0___")]
  public static extern void Vectori_Reverse__SWIG_0(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_Reverse__SWIG_1___")]
  public static extern void Vectori_Reverse__SWIG_1(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_SetRange___")]
  public static extern void Vectori_SetRange(HandleRef self, int index, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_Contains___")]
  public static extern bool Vectori_Contains(HandleRef self, int value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_IndexOf___")]
  public static extern int Vectori_IndexOf(HandleRef self, int value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_LastIndexOf___")]
  public static extern int Vectori_LastIndexOf(HandleRef self, int value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectori_Remove___")]
  public static extern bool Vectori_Remove(HandleRef self, int value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_Vectori___")]
  public static extern void delete_Vectori(HandleRef self);

  /// <summary>
  /// Unsigned 32-bit element family. Values above int.MaxValue, such as 3,000,000,000, are
  /// representable here, unlike in the int family.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_Clear___")]
  public static extern void Vectorui_Clear(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_Add___")]
  public static extern void Vectorui_Add(HandleRef self, uint value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_size___")]
  public static extern uint Vectorui_size(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_capacity___")]
  public static extern uint Vectorui_capacity(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_reserve___")]
  public static extern void Vectorui_reserve(HandleRef self, uint capacity);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectorui__SWIG_0___")]
  public static extern IntPtr new_Vectorui__SWIG_0();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectorui__SWIG_1___")]
  public static extern IntPtr new_Vectorui__SWIG_1(HandleRef other);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectorui__SWIG_2___")]
  public static extern IntPtr new_Vectorui__SWIG_2(int capacity);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_getitemcopy___")]
  public static extern uint Vectorui_getitemcopy(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_getitem___")]
  public static extern uint Vectorui_getitem(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_setitem___")]
  public static extern void Vectorui_setitem(HandleRef self, int index, uint value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_AddRange___")]
  public static extern void Vectorui_AddRange(HandleRef self, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_GetRange___")]
  public static extern IntPtr Vectorui_GetRange(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_Insert___")]
  public static extern void Vectorui_Insert(HandleRef self, int index, uint value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_InsertRange___")]
  public static extern void Vectorui_InsertRange(HandleRef self, int index, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_RemoveAt___")]
  public static extern void Vectorui_RemoveAt(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_RemoveRange___")]
  public static extern void Vectorui_RemoveRange(HandleRef self, int index, int count);

  /// <summary>
  /// The value is uint and the count is int, so the types keep value and count from swapping
  /// silently when the value is a uint variable. A non-negative int constant as the value still
  /// converts implicitly, though.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_Repeat___")]
  public static extern IntPtr Vectorui_Repeat(uint value, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_Reverse__SWIG_0___")]
  public static extern void Vectorui_Reverse__SWIG_0(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_Reverse__SWIG_1___")]
  public static extern void Vectorui_Reverse__SWIG_1(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_SetRange___")]
  public static extern void Vectorui_SetRange(HandleRef self, int index, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_Contains___")]
  public static extern bool Vectorui_Contains(HandleRef self, uint value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_IndexOf___")]
  public static extern int Vectorui_IndexOf(HandleRef self, uint value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_LastIndexOf___")]
  public static extern int Vectorui_LastIndexOf(HandleRef self, uint value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorui_Remove___")]
  public static extern bool Vectorui_Remove(HandleRef self, uint value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_Vectorui___")]
  public static extern void delete_Vectorui(HandleRef self);

  /// <summary>
  /// Unsigned 64-bit element family; each element is passed and returned as a full 64-bit value
  /// with no narrowing.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_Clear___")]
  public static extern void Vectorul_Clear(HandleRef self);

  /// <summary>
  /// A ulong cannot take a negative literal directly; a negative long must be cast explicitly, and
  /// -1 cast to ulong becomes 18,446,744,073,709,551,615.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_Add___")]
  public static extern void Vectorul_Add(HandleRef self, ulong value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_size___")]
  public static extern uint Vectorul_size(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_capacity___")]
  public static extern uint Vectorul_capacity(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_reserve___")]
  public static extern void Vectorul_reserve(HandleRef self, uint capacity);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectorul__SWIG_0___")]
  public static extern IntPtr new_Vectorul__SWIG_0();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectorul__SWIG_1___")]
  public static extern IntPtr new_Vectorul__SWIG_1(HandleRef other);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectorul__SWIG_2___")]
  public static extern IntPtr new_Vectorul__SWIG_2(int capacity);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_getitemcopy___")]
  public static extern ulong Vectorul_getitemcopy(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_getitem___")]
  public static extern ulong Vectorul_getitem(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_setitem___")]
  public static extern void Vectorul_setitem(HandleRef self, int index, ulong value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_AddRange___")]
  public static extern void Vectorul_AddRange(HandleRef self, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_GetRange___")]
  public static extern IntPtr Vectorul_GetRange(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_Insert___")]
  public static extern void Vectorul_Insert(HandleRef self, int index, ulong value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_InsertRange___")]
  public static extern void Vectorul_InsertRange(HandleRef self, int index, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_RemoveAt___")]
  public static extern void Vectorul_RemoveAt(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_RemoveRange___")]
  public static extern void Vectorul_RemoveRange(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_Repeat___")]
  public static extern IntPtr Vectorul_Repeat(ulong value, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_Reverse__SWIG_0___")]
  public static extern void Vectorul_Reverse__SWIG_0(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_Reverse__SWIG_1___")]
  public static extern void Vectorul_Reverse__SWIG_1(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_SetRange___")]
  public static extern void Vectorul_SetRange(HandleRef self, int index, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_Contains___")]
  public static extern bool Vectorul_Contains(HandleRef self, ulong value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_IndexOf___")]
  public static extern int Vectorul_IndexOf(HandleRef self, ulong value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_LastIndexOf___")]
  public static extern int Vectorul_LastIndexOf(HandleRef self, ulong value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorul_Remove___")]
  public static extern bool Vectorul_Remove(HandleRef self, ulong value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_Vectorul___")]
  public static extern void delete_Vectorul(HandleRef self);

  /// <summary>
  /// Double-precision element family. Each value crosses as a 64-bit IEEE 754 double.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_Clear___")]
  public static extern void Vectord_Clear(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_Add___")]
  public static extern void Vectord_Add(HandleRef self, double value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_size___")]
  public static extern uint Vectord_size(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_capacity___")]
  public static extern uint Vectord_capacity(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_reserve___")]
  public static extern void Vectord_reserve(HandleRef self, uint capacity);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectord__SWIG_0___")]
  public static extern IntPtr new_Vectord__SWIG_0();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectord__SWIG_1___")]
  public static extern IntPtr new_Vectord__SWIG_1(HandleRef other);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectord__SWIG_2___")]
  public static extern IntPtr new_Vectord__SWIG_2(int capacity);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_getitemcopy___")]
  public static extern double Vectord_getitemcopy(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_getitem___")]
  public static extern double Vectord_getitem(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_setitem___")]
  public static extern void Vectord_setitem(HandleRef self, int index, double value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_AddRange___")]
  public static extern void Vectord_AddRange(HandleRef self, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_GetRange___")]
  public static extern IntPtr Vectord_GetRange(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_Insert___")]
  public static extern void Vectord_Insert(HandleRef self, int index, double value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_InsertRange___")]
  public static extern void Vectord_InsertRange(HandleRef self, int index, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_RemoveAt___")]
  public static extern void Vectord_RemoveAt(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_RemoveRange___")]
  public static extern void Vectord_RemoveRange(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_Repeat___")]
  public static extern IntPtr Vectord_Repeat(double value, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_Reverse__SWIG_0___")]
  public static extern void Vectord_Reverse__SWIG_0(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_Reverse__SWIG_1___")]
  public static extern void Vectord_Reverse__SWIG_1(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_SetRange___")]
  public static extern void Vectord_SetRange(HandleRef self, int index, HandleRef values);

  /// <summary>
  /// The double goes across bit for bit. How equality is judged, including for NaN and for negative
  /// versus positive zero, is decided natively rather than by any managed comparison here.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_Contains___")]
  public static extern bool Vectord_Contains(HandleRef self, double value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_IndexOf___")]
  public static extern int Vectord_IndexOf(HandleRef self, double value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_LastIndexOf___")]
  public static extern int Vectord_LastIndexOf(HandleRef self, double value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectord_Remove___")]
  public static extern bool Vectord_Remove(HandleRef self, double value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_Vectord___")]
  public static extern void delete_Vectord(HandleRef self);

  /// <summary>
  /// Single-precision element family. A C# double must be cast to float before it can be passed,
  /// which rounds it: (float)0.1 is stored as about 0.100000001490116, so a later Contains or
  /// IndexOf search must use the same float value.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_Clear___")]
  public static extern void Vectorf_Clear(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_Add___")]
  public static extern void Vectorf_Add(HandleRef self, float value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_size___")]
  public static extern uint Vectorf_size(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_capacity___")]
  public static extern uint Vectorf_capacity(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_reserve___")]
  public static extern void Vectorf_reserve(HandleRef self, uint capacity);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectorf__SWIG_0___")]
  public static extern IntPtr new_Vectorf__SWIG_0();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectorf__SWIG_1___")]
  public static extern IntPtr new_Vectorf__SWIG_1(HandleRef other);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectorf__SWIG_2___")]
  public static extern IntPtr new_Vectorf__SWIG_2(int capacity);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_getitemcopy___")]
  public static extern float Vectorf_getitemcopy(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_getitem___")]
  public static extern float Vectorf_getitem(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_setitem___")]
  public static extern void Vectorf_setitem(HandleRef self, int index, float value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_AddRange___")]
  public static extern void Vectorf_AddRange(HandleRef self, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_GetRange___")]
  public static extern IntPtr Vectorf_GetRange(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_Insert___")]
  public static extern void Vectorf_Insert(HandleRef self, int index, float value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_InsertRange___")]
  public static extern void Vectorf_InsertRange(HandleRef self, int index, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_RemoveAt___")]
  public static extern void Vectorf_RemoveAt(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_RemoveRange___")]
  public static extern void Vectorf_RemoveRange(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_Repeat___")]
  public static extern IntPtr Vectorf_Repeat(float value, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_Reverse__SWIG_0___")]
  public static extern void Vectorf_Reverse__SWIG_0(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_Reverse__SWIG_1___")]
  public static extern void Vectorf_Reverse__SWIG_1(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_SetRange___")]
  public static extern void Vectorf_SetRange(HandleRef self, int index, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_Contains___")]
  public static extern bool Vectorf_Contains(HandleRef self, float value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_IndexOf___")]
  public static extern int Vectorf_IndexOf(HandleRef self, float value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_LastIndexOf___")]
  public static extern int Vectorf_LastIndexOf(HandleRef self, float value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorf_Remove___")]
  public static extern bool Vectorf_Remove(HandleRef self, float value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_Vectorf___")]
  public static extern void delete_Vectorf(HandleRef self);

  /// <summary>
  /// String-element family with no MarshalAs, so every string parameter and return uses the default
  /// Ansi form. That form is the system code page on Windows and UTF-8 on Unix-like runtimes. Text
  /// outside that encoding may not round-trip; the Vectorwstr family is the UTF-16 counterpart.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_Clear___")]
  public static extern void Vectorstr_Clear(HandleRef self);

  /// <summary>
  /// The managed string is converted to a null-terminated native copy for the duration of the call.
  /// A string containing an embedded '\0' reaches native code cut off at that character.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_Add___")]
  public static extern void Vectorstr_Add(HandleRef self, string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_size___")]
  public static extern uint Vectorstr_size(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_capacity___")]
  public static extern uint Vectorstr_capacity(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_reserve___")]
  public static extern void Vectorstr_reserve(HandleRef self, uint capacity);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectorstr__SWIG_0___")]
  public static extern IntPtr new_Vectorstr__SWIG_0();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectorstr__SWIG_1___")]
  public static extern IntPtr new_Vectorstr__SWIG_1(HandleRef other);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectorstr__SWIG_2___")]
  public static extern IntPtr new_Vectorstr__SWIG_2(int capacity);

  /// <summary>
  /// For a string return, the runtime marshaler copies the native text into a new managed string
  /// and then frees the native buffer with CoTaskMemFree, or free on Unix. The native side must
  /// therefore hand over a buffer allocated in that way for each returned string.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_getitemcopy___")]
  public static extern string Vectorstr_getitemcopy(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_getitem___")]
  public static extern string Vectorstr_getitem(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_setitem___")]
  public static extern void Vectorstr_setitem(HandleRef self, int index, string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_AddRange___")]
  public static extern void Vectorstr_AddRange(HandleRef self, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_GetRange___")]
  public static extern IntPtr Vectorstr_GetRange(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_Insert___")]
  public static extern void Vectorstr_Insert(HandleRef self, int index, string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_InsertRange___")]
  public static extern void Vectorstr_InsertRange(HandleRef self, int index, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_RemoveAt___")]
  public static extern void Vectorstr_RemoveAt(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_RemoveRange___")]
  public static extern void Vectorstr_RemoveRange(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_Repeat___")]
  public static extern IntPtr Vectorstr_Repeat(string value, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_Reverse__SWIG_0___")]
  public static extern void Vectorstr_Reverse__SWIG_0(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_Reverse__SWIG_1___")]
  public static extern void Vectorstr_Reverse__SWIG_1(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_SetRange___")]
  public static extern void Vectorstr_SetRange(HandleRef self, int index, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_Contains___")]
  public static extern bool Vectorstr_Contains(HandleRef self, string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_IndexOf___")]
  public static extern int Vectorstr_IndexOf(HandleRef self, string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_LastIndexOf___")]
  public static extern int Vectorstr_LastIndexOf(HandleRef self, string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorstr_Remove___")]
  public static extern bool Vectorstr_Remove(HandleRef self, string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_Vectorstr___")]
  public static extern void delete_Vectorstr(HandleRef self);

  /// <summary>
  /// UTF-16 string-element family. Every string parameter and return carries MarshalAs(LPWStr), so
  /// characters outside the Ansi code page survive the round trip. The non-string members such as
  /// Clear and size match the other families exactly.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_Clear___")]
  public static extern void Vectorwstr_Clear(HandleRef self);

  /// <summary>
  /// LPWStr passes the string as null-terminated UTF-16, one 16-bit unit per C# char, so no
  /// code-page conversion happens on the way in.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_Add___")]
  public static extern void Vectorwstr_Add(HandleRef self, [MarshalAs(UnmanagedType.LPWStr)] string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_size___")]
  public static extern uint Vectorwstr_size(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_capacity___")]
  public static extern uint Vectorwstr_capacity(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_reserve___")]
  public static extern void Vectorwstr_reserve(HandleRef self, uint capacity);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectorwstr__SWIG_0___")]
  public static extern IntPtr new_Vectorwstr__SWIG_0();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectorwstr__SWIG_1___")]
  public static extern IntPtr new_Vectorwstr__SWIG_1(HandleRef other);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Vectorwstr__SWIG_2___")]
  public static extern IntPtr new_Vectorwstr__SWIG_2(int capacity);

  /// <summary>
  /// The return attribute makes the marshaler read the result as null-terminated UTF-16. As with
  /// the Ansi form, it frees the returned buffer after copying it.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_getitemcopy___")]
  [return: MarshalAs(UnmanagedType.LPWStr)]
  public static extern string Vectorwstr_getitemcopy(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_getitem___")]
  [return: MarshalAs(UnmanagedType.LPWStr)]
  public static extern string Vectorwstr_getitem(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_setitem___")]
  public static extern void Vectorwstr_setitem(HandleRef self, int index, [MarshalAs(UnmanagedType.LPWStr)] string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_AddRange___")]
  public static extern void Vectorwstr_AddRange(HandleRef self, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_GetRange___")]
  public static extern IntPtr Vectorwstr_GetRange(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_Insert___")]
  public static extern void Vectorwstr_Insert(HandleRef self, int index, [MarshalAs(UnmanagedType.LPWStr)] string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_InsertRange___")]
  public static extern void Vectorwstr_InsertRange(HandleRef self, int index, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_RemoveAt___")]
  public static extern void Vectorwstr_RemoveAt(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_RemoveRange___")]
  public static extern void Vectorwstr_RemoveRange(HandleRef self, int index, int count);

  /// <summary>
  /// Only the value carries MarshalAs; the count stays a plain int, and the result is a raw pointer
  /// to the new vector.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_Repeat___")]
  public static extern IntPtr Vectorwstr_Repeat([MarshalAs(UnmanagedType.LPWStr)] string value, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_Reverse__SWIG_0___")]
  public static extern void Vectorwstr_Reverse__SWIG_0(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_Reverse__SWIG_1___")]
  public static extern void Vectorwstr_Reverse__SWIG_1(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_SetRange___")]
  public static extern void Vectorwstr_SetRange(HandleRef self, int index, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_Contains___")]
  public static extern bool Vectorwstr_Contains(HandleRef self, [MarshalAs(UnmanagedType.LPWStr)] string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_IndexOf___")]
  public static extern int Vectorwstr_IndexOf(HandleRef self, [MarshalAs(UnmanagedType.LPWStr)] string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_LastIndexOf___")]
  public static extern int Vectorwstr_LastIndexOf(HandleRef self, [MarshalAs(UnmanagedType.LPWStr)] string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Vectorwstr_Remove___")]
  public static extern bool Vectorwstr_Remove(HandleRef self, [MarshalAs(UnmanagedType.LPWStr)] string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_Vectorwstr___")]
  public static extern void delete_Vectorwstr(HandleRef self);

  /// <summary>
  /// The contract vector holds native objects, so Add, Insert, setitem and Repeat take the element
  /// as a HandleRef rather than as a value. The element's managed owner is kept reachable only for
  /// the duration of each call.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorContracts_Clear___")]
  public static extern void VectorContracts_Clear(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorContracts_Add___")]
  public static extern void VectorContracts_Add(HandleRef self, HandleRef value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorContracts_size___")]
  public static extern uint VectorContracts_size(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorContracts_capacity___")]
  public static extern uint VectorContracts_capacity(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorContracts_reserve___")]
  public static extern void VectorContracts_reserve(HandleRef self, uint capacity);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_VectorContracts__SWIG_0___")]
  public static extern IntPtr new_VectorContracts__SWIG_0();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_VectorContracts__SWIG_1___")]
  public static extern IntPtr new_VectorContracts__SWIG_1(HandleRef other);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_VectorContracts__SWIG_2___")]
  public static extern IntPtr new_VectorContracts__SWIG_2(int capacity);

  /// <summary>
  /// Elements come back as raw IntPtr values, not managed objects. A caller wraps the pointer
  /// before passing it to any JSONLicenseContract import.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorContracts_getitemcopy___")]
  public static extern IntPtr VectorContracts_getitemcopy(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorContracts_getitem___")]
  public static extern IntPtr VectorContracts_getitem(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorContracts_setitem___")]
  public static extern void VectorContracts_setitem(HandleRef self, int index, HandleRef value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorContracts_AddRange___")]
  public static extern void VectorContracts_AddRange(HandleRef self, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorContracts_GetRange___")]
  public static extern IntPtr VectorContracts_GetRange(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorContracts_Insert___")]
  public static extern void VectorContracts_Insert(HandleRef self, int index, HandleRef value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorContracts_InsertRange___")]
  public static extern void VectorContracts_InsertRange(HandleRef self, int index, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorContracts_RemoveAt___")]
  public static extern void VectorContracts_RemoveAt(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorContracts_RemoveRange___")]
  public static extern void VectorContracts_RemoveRange(HandleRef self, int index, int count);

  /// <summary>
  /// The element to repeat is itself a handle; the count follows it, as in the value-typed Repeat
  /// imports.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorContracts_Repeat___")]
  public static extern IntPtr VectorContracts_Repeat(HandleRef value, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorContracts_Reverse__SWIG_0___")]
  public static extern void VectorContracts_Reverse__SWIG_0(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorContracts_Reverse__SWIG_1___")]
  public static extern void VectorContracts_Reverse__SWIG_1(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorContracts_SetRange___")]
  public static extern void VectorContracts_SetRange(HandleRef self, int index, HandleRef values);

  /// <summary>
  /// This family stops at SetRange and delete: it declares no Contains, IndexOf, LastIndexOf or
  /// Remove import. A search for a particular contract must read items by index and compare them,
  /// for example with JSONLicenseContract_EqualEqual.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_VectorContracts___")]
  public static extern void delete_VectorContracts(HandleRef self);

  /// <summary>
  /// The license-error vector has the same shape as the contract vector: handle-typed elements,
  /// IntPtr results from getitem, GetRange and Repeat, and no search or value-removal imports.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorLicenseErrors_Clear___")]
  public static extern void VectorLicenseErrors_Clear(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorLicenseErrors_Add___")]
  public static extern void VectorLicenseErrors_Add(HandleRef self, HandleRef value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorLicenseErrors_size___")]
  public static extern uint VectorLicenseErrors_size(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorLicenseErrors_capacity___")]
  public static extern uint VectorLicenseErrors_capacity(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorLicenseErrors_reserve___")]
  public static extern void VectorLicenseErrors_reserve(HandleRef self, uint capacity);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_VectorLicenseErrors__SWIG_0___")]
  public static extern IntPtr new_VectorLicenseErrors__SWIG_0();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_VectorLicenseErrors__SWIG_1___")]
  public static extern IntPtr new_VectorLicenseErrors__SWIG_1(HandleRef other);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_VectorLicenseErrors__SWIG_2___")]
  public static extern IntPtr new_VectorLicenseErrors__SWIG_2(int capacity);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorLicenseErrors_getitemcopy___")]
  public static extern IntPtr VectorLicenseErrors_getitemcopy(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorLicenseErrors_getitem___")]
  public static extern IntPtr VectorLicenseErrors_getitem(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorLicenseErrors_setitem___")]
  public static extern void VectorLicenseErrors_setitem(HandleRef self, int index, HandleRef value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorLicenseErrors_AddRange___")]
  public static extern void VectorLicenseErrors_AddRange(HandleRef self, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorLicenseErrors_GetRange___")]
  public static extern IntPtr VectorLicenseErrors_GetRange(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorLicenseErrors_Insert___")]
  public static extern void VectorLicenseErrors_Insert(HandleRef self, int index, HandleRef value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorLicenseErrors_InsertRange___")]
  public static extern void VectorLicenseErrors_InsertRange(HandleRef self, int index, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorLicenseErrors_RemoveAt___")]
  public static extern void VectorLicenseErrors_RemoveAt(HandleRef self, int index);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorLicenseErrors_RemoveRange___")]
  public static extern void VectorLicenseErrors_RemoveRange(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorLicenseErrors_Repeat___")]
  public static extern IntPtr VectorLicenseErrors_Repeat(HandleRef value, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorLicenseErrors_Reverse__SWIG_0___")]
  public static extern void VectorLicenseErrors_Reverse__SWIG_0(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorLicenseErrors_Reverse__SWIG_1___")]
  public static extern void VectorLicenseErrors_Reverse__SWIG_1(HandleRef self, int index, int count);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_VectorLicenseErrors_SetRange___")]
  public static extern void VectorLicenseErrors_SetRange(HandleRef self, int index, HandleRef values);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_VectorLicenseErrors___")]
  public static extern void delete_VectorLicenseErrors(HandleRef self);

  /// <summary>
  /// Nullable int wrapper. _SWIG_0 builds one with no argument and _SWIG_1 builds one from a value.
  /// It then exposes get, is_set, reset and delete, and the same six-import pattern repeats for the
  /// uint, ulong, double, float, Ansi string and UTF-16 string wrappers below.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Nullablei__SWIG_0___")]
  public static extern IntPtr new_Nullablei__SWIG_0();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Nullablei__SWIG_1___")]
  public static extern IntPtr new_Nullablei__SWIG_1(int value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullablei_get___")]
  public static extern int Nullablei_get(HandleRef self);

  /// <summary>
  /// Reports through the 4-byte bool form whether the wrapper currently holds a value. Reading get
  /// without checking this first leaves the returned number to the native side when nothing is set.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullablei_is_set___")]
  public static extern bool Nullablei_is_set(HandleRef self);

  /// <summary>
  /// Reset acts on the wrapper in place and returns nothing. After it, is_set is the way to see the
  /// wrapper's state again.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullablei_reset___")]
  public static extern void Nullablei_reset(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_Nullablei___")]
  public static extern void delete_Nullablei(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Nullableui__SWIG_0___")]
  public static extern IntPtr new_Nullableui__SWIG_0();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Nullableui__SWIG_1___")]
  public static extern IntPtr new_Nullableui__SWIG_1(uint value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullableui_get___")]
  public static extern uint Nullableui_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullableui_is_set___")]
  public static extern bool Nullableui_is_set(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullableui_reset___")]
  public static extern void Nullableui_reset(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_Nullableui___")]
  public static extern void delete_Nullableui(HandleRef self);

  /// <summary>
  /// Nullable ulong wrapper; its value is passed and returned as a full 64-bit unsigned integer.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Nullableul__SWIG_0___")]
  public static extern IntPtr new_Nullableul__SWIG_0();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Nullableul__SWIG_1___")]
  public static extern IntPtr new_Nullableul__SWIG_1(ulong value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullableul_get___")]
  public static extern ulong Nullableul_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullableul_is_set___")]
  public static extern bool Nullableul_is_set(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullableul_reset___")]
  public static extern void Nullableul_reset(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_Nullableul___")]
  public static extern void delete_Nullableul(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Nullabled__SWIG_0___")]
  public static extern IntPtr new_Nullabled__SWIG_0();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Nullabled__SWIG_1___")]
  public static extern IntPtr new_Nullabled__SWIG_1(double value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullabled_get___")]
  public static extern double Nullabled_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullabled_is_set___")]
  public static extern bool Nullabled_is_set(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullabled_reset___")]
  public static extern void Nullabled_reset(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_Nullabled___")]
  public static extern void delete_Nullabled(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Nullablef__SWIG_0___")]
  public static extern IntPtr new_Nullablef__SWIG_0();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Nullablef__SWIG_1___")]
  public static extern IntPtr new_Nullablef__SWIG_1(float value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullablef_get___")]
  public static extern float Nullablef_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullablef_is_set___")]
  public static extern bool Nullablef_is_set(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullablef_reset___")]
  public static extern void Nullablef_reset(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_Nullablef___")]
  public static extern void delete_Nullablef(HandleRef self);

  /// <summary>
  /// Nullable string wrapper in the default Ansi form. Its Nullablewstr sibling below carries the
  /// same members with LPWStr, so the two are not interchangeable for text outside the code page.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Nullablestr__SWIG_0___")]
  public static extern IntPtr new_Nullablestr__SWIG_0();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Nullablestr__SWIG_1___")]
  public static extern IntPtr new_Nullablestr__SWIG_1(string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullablestr_get___")]
  public static extern string Nullablestr_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullablestr_is_set___")]
  public static extern bool Nullablestr_is_set(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullablestr_reset___")]
  public static extern void Nullablestr_reset(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_Nullablestr___")]
  public static extern void delete_Nullablestr(HandleRef self);

  /// <summary>
  /// UTF-16 nullable string; both the constructor argument and the get result use LPWStr.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Nullablewstr__SWIG_0___")]
  public static extern IntPtr new_Nullablewstr__SWIG_0();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Nullablewstr__SWIG_1___")]
  public static extern IntPtr new_Nullablewstr__SWIG_1([MarshalAs(UnmanagedType.LPWStr)] string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullablewstr_get___")]
  [return: MarshalAs(UnmanagedType.LPWStr)]
  public static extern string Nullablewstr_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullablewstr_is_set___")]
  public static extern bool Nullablewstr_is_set(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Nullablewstr_reset___")]
  public static extern void Nullablewstr_reset(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_Nullablewstr___")]
  public static extern void delete_Nullablewstr(HandleRef self);

  /// <summary>
  /// Takes no arguments and returns a string in the default Ansi form, so the result is produced
  /// entirely from native-side state. As with every string return, the marshaler frees the native
  /// buffer after copying it.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_GetMachineIdExposed___")]
  public static extern string GetMachineIdExposed();

  /// <summary>
  /// MethodResultOutStringRetInt bundles an int ReturnValue and a UTF-16 OutString. Each field has
  /// a separate set and get import that takes the holder's handle.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_MethodResultOutStringRetInt_ReturnValue_set___")]
  public static extern void MethodResultOutStringRetInt_ReturnValue_set(HandleRef self, int value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_MethodResultOutStringRetInt_ReturnValue_get___")]
  public static extern int MethodResultOutStringRetInt_ReturnValue_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_MethodResultOutStringRetInt_OutString_set___")]
  public static extern void MethodResultOutStringRetInt_OutString_set(HandleRef self, [MarshalAs(UnmanagedType.LPWStr)] string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_MethodResultOutStringRetInt_OutString_get___")]
  [return: MarshalAs(UnmanagedType.LPWStr)]
  public static extern string MethodResultOutStringRetInt_OutString_get(HandleRef self);

  /// <summary>
  /// Creates an empty result holder; its fields are then read or written only through the set and
  /// get imports above, and the holder is released through delete_MethodResultOutStringRetInt.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_MethodResultOutStringRetInt___")]
  public static extern IntPtr new_MethodResultOutStringRetInt();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_MethodResultOutStringRetInt___")]
  public static extern void delete_MethodResultOutStringRetInt(HandleRef self);

  /// <summary>
  /// CalendarDate stores Day, Month and Year as three separate ints. Each field has its own set and
  /// get import, so a field can be changed alone, with no combined validation on the managed side.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_CalendarDate_Day_set___")]
  public static extern void CalendarDate_Day_set(HandleRef self, int value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_CalendarDate_Day_get___")]
  public static extern int CalendarDate_Day_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_CalendarDate_Month_set___")]
  public static extern void CalendarDate_Month_set(HandleRef self, int value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_CalendarDate_Month_get___")]
  public static extern int CalendarDate_Month_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_CalendarDate_Year_set___")]
  public static extern void CalendarDate_Year_set(HandleRef self, int value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_CalendarDate_Year_get___")]
  public static extern int CalendarDate_Year_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_CalendarDate__SWIG_0___")]
  public static extern IntPtr new_CalendarDate__SWIG_0();

  /// <summary>
  /// Arguments run day, month, year. All three are int, so passing month before day compiles
  /// silently; day 3, month 4 and day 4, month 3 are both accepted and name different dates.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_CalendarDate__SWIG_1___")]
  public static extern IntPtr new_CalendarDate__SWIG_1(int day, int month, int year);

  /// <summary>
  /// Takes no input and returns a new date object as a raw IntPtr; the date value is produced
  /// natively, and the pointer is later released through delete_CalendarDate.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_CalendarDate_Today___")]
  public static extern IntPtr CalendarDate_Today();

  /// <summary>
  /// The two string-to-date parsers take default Ansi strings and return a raw IntPtr, while the
  /// two formatters return strings. Parsing and formatting therefore come in matched pairs,
  /// FromLicenseDateString with ToLicenseDateString and FromIso8601String with ToIso8601String.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_CalendarDate_FromLicenseDateString___")]
  public static extern IntPtr CalendarDate_FromLicenseDateString(string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_CalendarDate_ToLicenseDateString___")]
  public static extern string CalendarDate_ToLicenseDateString(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_CalendarDate_FromIso8601String___")]
  public static extern IntPtr CalendarDate_FromIso8601String(string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_CalendarDate_ToIso8601String___")]
  public static extern string CalendarDate_ToIso8601String(HandleRef self);

  /// <summary>
  /// Takes two date handles and returns a signed int, so a result can be negative. Which argument
  /// is subtracted from which is decided natively; a caller relying on the sign should check it
  /// against two known dates.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_CalendarDate_DaysDifference___")]
  public static extern int CalendarDate_DaysDifference(HandleRef self, HandleRef other);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_CalendarDate___")]
  public static extern void delete_CalendarDate(HandleRef self);

  /// <summary>
  /// The __SWIG_0, __SWIG_1 and __SWIG_2 suffixes separate three EqualEqual and NotEqual exports
  /// declared beside different types. Because every operand is an untyped HandleRef, any of the
  /// three accepts handles of any type at compile time, and choosing the one that matches the
  /// operands is up to the caller.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_EqualEqual__SWIG_0___")]
  public static extern bool EqualEqual__SWIG_0(HandleRef left, HandleRef right);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NotEqual__SWIG_0___")]
  public static extern bool NotEqual__SWIG_0(HandleRef left, HandleRef right);

  /// <summary>
  /// The ordering imports LessThan, GreaterThan, LessThanEqual and GreaterThanEqual have no numeric
  /// suffix, so there is one export of each. Like the equality imports, they take two untyped
  /// handles.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LessThan___")]
  public static extern bool LessThan(HandleRef left, HandleRef right);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_GreaterThan___")]
  public static extern bool GreaterThan(HandleRef left, HandleRef right);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LessThanEqual___")]
  public static extern bool LessThanEqual(HandleRef left, HandleRef right);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_GreaterThanEqual___")]
  public static extern bool GreaterThanEqual(HandleRef left, HandleRef right);

  /// <summary>
  /// LicenseType is stored as uint here, while Decoder_GetLicenseType and
  /// NativeCredentials_GetLicenseType return int. Values up to int.MaxValue read the same either
  /// way; a uint above it, such as 3,000,000,000, turns negative when cast to int.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_LicenseType_set___")]
  public static extern void JSONLicenseContract_LicenseType_set(HandleRef self, uint value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_LicenseType_get___")]
  public static extern uint JSONLicenseContract_LicenseType_get(HandleRef self);

  /// <summary>
  /// Customer uses LPWStr, while OrderId, ProductCode and KeyCode below use the default Ansi form.
  /// The encoding therefore differs field by field, and a non-Ansi character survives only in
  /// Customer.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_Customer_set___")]
  public static extern void JSONLicenseContract_Customer_set(HandleRef self, [MarshalAs(UnmanagedType.LPWStr)] string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_Customer_get___")]
  [return: MarshalAs(UnmanagedType.LPWStr)]
  public static extern string JSONLicenseContract_Customer_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_OrderId_set___")]
  public static extern void JSONLicenseContract_OrderId_set(HandleRef self, string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_OrderId_get___")]
  public static extern string JSONLicenseContract_OrderId_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_ProductCode_set___")]
  public static extern void JSONLicenseContract_ProductCode_set(HandleRef self, string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_ProductCode_get___")]
  public static extern string JSONLicenseContract_ProductCode_get(HandleRef self);

  /// <summary>
  /// SerialKey and the later handle-typed fields take another native object's handle on set and
  /// return a raw IntPtr on get. The getter's pointer is wrapped like any other before use.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_SerialKey_set___")]
  public static extern void JSONLicenseContract_SerialKey_set(HandleRef self, HandleRef value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_SerialKey_get___")]
  public static extern IntPtr JSONLicenseContract_SerialKey_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_DeveloperCount_set___")]
  public static extern void JSONLicenseContract_DeveloperCount_set(HandleRef self, HandleRef value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_DeveloperCount_get___")]
  public static extern IntPtr JSONLicenseContract_DeveloperCount_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_ExpiryDate_set___")]
  public static extern void JSONLicenseContract_ExpiryDate_set(HandleRef self, HandleRef value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_ExpiryDate_get___")]
  public static extern IntPtr JSONLicenseContract_ExpiryDate_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_FullExpiryDate_set___")]
  public static extern void JSONLicenseContract_FullExpiryDate_set(HandleRef self, HandleRef value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_FullExpiryDate_get___")]
  public static extern IntPtr JSONLicenseContract_FullExpiryDate_get(HandleRef self);

  /// <summary>
  /// IsTrialLicense and IsServer are plain flags that cross in the 4-byte bool form on both set and
  /// get.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_IsTrialLicense_set___")]
  public static extern void JSONLicenseContract_IsTrialLicense_set(HandleRef self, bool value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_IsTrialLicense_get___")]
  public static extern bool JSONLicenseContract_IsTrialLicense_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_TicketQuantity_set___")]
  public static extern void JSONLicenseContract_TicketQuantity_set(HandleRef self, HandleRef value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_TicketQuantity_get___")]
  public static extern IntPtr JSONLicenseContract_TicketQuantity_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_ActivatedBy_set___")]
  public static extern void JSONLicenseContract_ActivatedBy_set(HandleRef self, HandleRef value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_ActivatedBy_get___")]
  public static extern IntPtr JSONLicenseContract_ActivatedBy_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_MachineId_set___")]
  public static extern void JSONLicenseContract_MachineId_set(HandleRef self, HandleRef value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_MachineId_get___")]
  public static extern IntPtr JSONLicenseContract_MachineId_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_Features_set___")]
  public static extern void JSONLicenseContract_Features_set(HandleRef self, HandleRef value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_Features_get___")]
  public static extern IntPtr JSONLicenseContract_Features_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_Domains_set___")]
  public static extern void JSONLicenseContract_Domains_set(HandleRef self, HandleRef value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_Domains_get___")]
  public static extern IntPtr JSONLicenseContract_Domains_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_IsServer_set___")]
  public static extern void JSONLicenseContract_IsServer_set(HandleRef self, bool value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_IsServer_get___")]
  public static extern bool JSONLicenseContract_IsServer_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_KeyCode_set___")]
  public static extern void JSONLicenseContract_KeyCode_set(HandleRef self, string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_KeyCode_get___")]
  public static extern string JSONLicenseContract_KeyCode_get(HandleRef self);

  /// <summary>
  /// Creates an empty contract. Its fields are then filled one import at a time, in any order,
  /// since no setter here depends on another.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_JSONLicenseContract___")]
  public static extern IntPtr new_JSONLicenseContract();

  /// <summary>
  /// A member-style equality taking self and other. The free-standing EqualEqual__SWIG_1 and
  /// NotEqual__SWIG_1 imports that follow also take two handles, so two routes to a contract
  /// comparison exist side by side.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContract_EqualEqual___")]
  public static extern bool JSONLicenseContract_EqualEqual(HandleRef self, HandleRef other);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_JSONLicenseContract___")]
  public static extern void delete_JSONLicenseContract(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_EqualEqual__SWIG_1___")]
  public static extern bool EqualEqual__SWIG_1(HandleRef left, HandleRef right);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NotEqual__SWIG_1___")]
  public static extern bool NotEqual__SWIG_1(HandleRef left, HandleRef right);

  /// <summary>
  /// GetContentJson and SerializeJSON take a contract handle and return UTF-16 text. SerializeJSON
  /// adds an int indent, while GetContentJson has no formatting argument.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContractSerializer_GetContentJson___")]
  [return: MarshalAs(UnmanagedType.LPWStr)]
  public static extern string JSONLicenseContractSerializer_GetContentJson(HandleRef contract);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContractSerializer_SerializeJSON___")]
  [return: MarshalAs(UnmanagedType.LPWStr)]
  public static extern string JSONLicenseContractSerializer_SerializeJSON(HandleRef contract, int indent);

  /// <summary>
  /// DeserializeJSON is the reverse direction: it takes UTF-16 JSON text and returns a raw IntPtr
  /// for the parsed result rather than a managed object.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_JSONLicenseContractSerializer_DeserializeJSON___")]
  public static extern IntPtr JSONLicenseContractSerializer_DeserializeJSON([MarshalAs(UnmanagedType.LPWStr)] string json);

  /// <summary>
  /// A serializer instance can be created and deleted, yet the three serializer imports above take
  /// no serializer handle, so they are called without one.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_JSONLicenseContractSerializer___")]
  public static extern IntPtr new_JSONLicenseContractSerializer();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_JSONLicenseContractSerializer___")]
  public static extern void delete_JSONLicenseContractSerializer(HandleRef self);

  /// <summary>
  /// to_json and from_json both take the JSON handle first and the value handle second. Swapping
  /// them compiles because both are untyped HandleRef.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_to_json___")]
  public static extern void to_json(HandleRef json, HandleRef value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_from_json___")]
  public static extern void from_json(HandleRef json, HandleRef value);

  /// <summary>
  /// Each g_ set/get pair reads or writes one native global string in the default Ansi form. A set
  /// affects every later reader in the process, not just the caller that made it.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_g_EmptyJsonErrorMgs_set___")]
  public static extern void g_EmptyJsonErrorMgs_set(string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_g_EmptyJsonErrorMgs_get___")]
  public static extern string g_EmptyJsonErrorMgs_get();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_g_JsonFormatObsoleteMgs_set___")]
  public static extern void g_JsonFormatObsoleteMgs_set(string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_g_JsonFormatObsoleteMgs_get___")]
  public static extern string g_JsonFormatObsoleteMgs_get();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_g_JsonContentInvalidMgs_set___")]
  public static extern void g_JsonContentInvalidMgs_set(string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_g_JsonContentInvalidMgs_get___")]
  public static extern string g_JsonContentInvalidMgs_get();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_g_KeyCodeInvalidMgs_set___")]
  public static extern void g_KeyCodeInvalidMgs_set(string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_g_KeyCodeInvalidMgs_get___")]
  public static extern string g_KeyCodeInvalidMgs_get();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_g_MachineIdInvalidMsg_set___")]
  public static extern void g_MachineIdInvalidMsg_set(string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_g_MachineIdInvalidMsg_get___")]
  public static extern string g_MachineIdInvalidMsg_get();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_g_DomainInvalidMsg_set___")]
  public static extern void g_DomainInvalidMsg_set(string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_g_DomainInvalidMsg_get___")]
  public static extern string g_DomainInvalidMsg_get();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_g_VersionToOldToTrial_set___")]
  public static extern void g_VersionToOldToTrial_set(string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_g_VersionToOldToTrial_get___")]
  public static extern string g_VersionToOldToTrial_get();

  /// <summary>
  /// Only a getter is declared for this value, and it returns an int rather than a string, so it
  /// can be read but not changed from here.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_g_MachineIdInvalidMsgLen_get___")]
  public static extern int g_MachineIdInvalidMsgLen_get();

  /// <summary>
  /// LicenseError carries a License handle and an Error string in the default Ansi form, each with
  /// set and get imports taking the error's own handle.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LicenseError_License_set___")]
  public static extern void LicenseError_License_set(HandleRef self, HandleRef value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LicenseError_License_get___")]
  public static extern IntPtr LicenseError_License_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LicenseError_Error_set___")]
  public static extern void LicenseError_Error_set(HandleRef self, string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LicenseError_Error_get___")]
  public static extern string LicenseError_Error_get(HandleRef self);

  /// <summary>
  /// The five Is predicates each take one error handle and return a 4-byte bool. They cover empty
  /// JSON, obsolete JSON format, invalid content, invalid key code and invalid machine id.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LicenseError_IsEmptyJson___")]
  public static extern bool LicenseError_IsEmptyJson(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LicenseError_IsJsonFormatObsolete___")]
  public static extern bool LicenseError_IsJsonFormatObsolete(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LicenseError_IsJsonContentInvalid___")]
  public static extern bool LicenseError_IsJsonContentInvalid(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LicenseError_IsKeyCodeInvalid___")]
  public static extern bool LicenseError_IsKeyCodeInvalid(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LicenseError_IsMachineIdInvalid___")]
  public static extern bool LicenseError_IsMachineIdInvalid(HandleRef self);

  /// <summary>
  /// The four factory imports take no arguments and return a new error object as a raw IntPtr, one
  /// per error kind. Machine id has a predicate above but no factory here.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LicenseError_EmptyJsonError___")]
  public static extern IntPtr LicenseError_EmptyJsonError();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LicenseError_JsonFormatObsoleteError___")]
  public static extern IntPtr LicenseError_JsonFormatObsoleteError();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LicenseError_JsonContentInvalidError___")]
  public static extern IntPtr LicenseError_JsonContentInvalidError();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LicenseError_KeyCodeInvalidError___")]
  public static extern IntPtr LicenseError_KeyCodeInvalidError();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_LicenseError___")]
  public static extern IntPtr new_LicenseError();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_LicenseError___")]
  public static extern void delete_LicenseError(HandleRef self);

  /// <summary>
  /// The third equality pair, declared beside LicenseError; it has the same untyped two-handle
  /// signature as the other two pairs.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_EqualEqual__SWIG_2___")]
  public static extern bool EqualEqual__SWIG_2(HandleRef left, HandleRef right);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NotEqual__SWIG_2___")]
  public static extern bool NotEqual__SWIG_2(HandleRef left, HandleRef right);

  /// <summary>
  /// Decoder has two constructors: one with no argument and one taking a contract handle. FromJson
  /// and Merge below also return Decoder pointers as raw IntPtr, giving four ways to obtain one.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Decoder__SWIG_0___")]
  public static extern IntPtr new_Decoder__SWIG_0();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_Decoder__SWIG_1___")]
  public static extern IntPtr new_Decoder__SWIG_1(HandleRef contract);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_Decoder___")]
  public static extern void delete_Decoder(HandleRef self);

  /// <summary>
  /// Builds a result from UTF-16 JSON text with no existing decoder needed, since no self handle is
  /// passed.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_FromJson___")]
  public static extern IntPtr Decoder_FromJson([MarshalAs(UnmanagedType.LPWStr)] string json);

  /// <summary>
  /// Takes two handles and returns a third pointer. Neither input is named as self, so the call
  /// needs no existing decoder beyond the two it combines.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_Merge___")]
  public static extern IntPtr Decoder_Merge(HandleRef first, HandleRef second);

  /// <summary>
  /// The expiry date comes back as a raw pointer, whereas NativeCredentials_GetExpiryDate returns a
  /// string. One source yields an object to pass into CalendarDate imports; the other yields text.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_GetExpiryDate___")]
  public static extern IntPtr Decoder_GetExpiryDate(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_GetLicenseType___")]
  public static extern int Decoder_GetLicenseType(HandleRef self);

  /// <summary>
  /// Days remaining is a signed int, so a result below zero is possible; range checks should treat
  /// it as signed rather than assume a count from zero up.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_GetLicenseDaysRemaining___")]
  public static extern int Decoder_GetLicenseDaysRemaining(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_GetAllowDebugging___")]
  public static extern bool Decoder_GetAllowDebugging(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_CheckLicenseValid___")]
  public static extern bool Decoder_CheckLicenseValid(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_GetOrderId___")]
  public static extern string Decoder_GetOrderId(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_GetProductCode___")]
  public static extern string Decoder_GetProductCode(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_GetDeveloperCount___")]
  public static extern int Decoder_GetDeveloperCount(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_RequiresValidation___")]
  public static extern bool Decoder_RequiresValidation(HandleRef self);

  /// <summary>
  /// HasFeature returns an int, not a bool, so its result is a number to compare rather than a
  /// flag. MatchFeatures below returns bool and takes a handle, typically one of the vector types,
  /// instead of a single name.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_HasFeature___")]
  public static extern int Decoder_HasFeature(HandleRef self, string feature);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_MatchFeatures___")]
  public static extern bool Decoder_MatchFeatures(HandleRef self, HandleRef features);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_CheckDomain___")]
  public static extern bool Decoder_CheckDomain(HandleRef self, string domain);

  /// <summary>
  /// The three string arguments are positional and all default Ansi strings, so swapping two of
  /// them compiles silently.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_GetSignature___")]
  public static extern string Decoder_GetSignature(HandleRef self, string first, string second, string third);

  /// <summary>
  /// Errors come back as a raw pointer rather than a string; the VectorLicenseErrors imports take a
  /// handle of this raw-pointer kind once it is wrapped.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_GetErrors___")]
  public static extern IntPtr Decoder_GetErrors(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_Dump___")]
  public static extern string Decoder_Dump(HandleRef self);

  /// <summary>
  /// GetLicenseChallenge, ValidateChallenge and ApplyLicenseResponse each take the decoder handle.
  /// The first two return strings in the default Ansi form and the third returns an int status.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_GetLicenseChallenge___")]
  public static extern string Decoder_GetLicenseChallenge(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_ValidateChallenge___")]
  public static extern string Decoder_ValidateChallenge(HandleRef self, string challenge);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_ApplyLicenseResponse___")]
  public static extern int Decoder_ApplyLicenseResponse(HandleRef self, string response);

  /// <summary>
  /// The build stamp is a raw pointer here, while NativeCredentials_GetBuildStamp returns a string.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decoder_GetBuildStamp___")]
  public static extern IntPtr Decoder_GetBuildStamp(HandleRef self);

  /// <summary>
  /// The Internal imports and EncryptString return an int status and write their result into the
  /// output handle, while Encrypt, Decrypt, Hash and Sign below return a raw pointer instead. So
  /// two calling styles exist for the same operations.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_EncryptInternal___")]
  public static extern int EncryptInternal([MarshalAs(UnmanagedType.LPWStr)] string input, HandleRef output);

  /// <summary>
  /// EncryptString takes its input in the default Ansi form, while EncryptInternal takes UTF-16.
  /// The same text can therefore reach native code as different bytes depending on which import is
  /// called.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_EncryptString___")]
  public static extern int EncryptString(string input, HandleRef output);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_DecryptInternal___")]
  public static extern int DecryptInternal([MarshalAs(UnmanagedType.LPWStr)] string input, HandleRef output);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_HashInternal___")]
  public static extern int HashInternal([MarshalAs(UnmanagedType.LPWStr)] string input, HandleRef output);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_SignInternal___")]
  public static extern int SignInternal(
    [MarshalAs(UnmanagedType.LPWStr)] string first, 
    [MarshalAs(UnmanagedType.LPWStr)] string second, 
    HandleRef output
  );

  /// <summary>
  /// The out bool uses the 4-byte BOOL form. The marshaler copies the native value into result
  /// after the call returns, and the int return is a separate status alongside that flag.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Verify___")]
  public static extern int Verify(
    [MarshalAs(UnmanagedType.LPWStr)] string first, 
    [MarshalAs(UnmanagedType.LPWStr)] string second, 
    [MarshalAs(UnmanagedType.LPWStr)] string third, 
    out bool result
  );

  /// <summary>
  /// These four take only UTF-16 inputs and return a raw IntPtr; none has an output handle or
  /// status code.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Encrypt___")]
  public static extern IntPtr Encrypt([MarshalAs(UnmanagedType.LPWStr)] string input);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Decrypt___")]
  public static extern IntPtr Decrypt([MarshalAs(UnmanagedType.LPWStr)] string input);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Hash___")]
  public static extern IntPtr Hash([MarshalAs(UnmanagedType.LPWStr)] string input);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_Sign___")]
  public static extern IntPtr Sign(
    [MarshalAs(UnmanagedType.LPWStr)] string first, 
    [MarshalAs(UnmanagedType.LPWStr)] string second
  );

  /// <summary>
  /// The feature getters take no arguments and return constant-style strings in the default Ansi
  /// form. The strings come from native code, so no feature name is hard-coded on the managed side.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LICENSE_FEATURE_WPF2D_get___")]
  public static extern string LICENSE_FEATURE_WPF2D_get();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LICENSE_FEATURE_WPF3D_get___")]
  public static extern string LICENSE_FEATURE_WPF3D_get();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LICENSE_FEATURE_Enterprise_get___")]
  public static extern string LICENSE_FEATURE_Enterprise_get();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LICENSE_FEATURE_iOS2D_get___")]
  public static extern string LICENSE_FEATURE_iOS2D_get();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LICENSE_FEATURE_iOS3D_get___")]
  public static extern string LICENSE_FEATURE_iOS3D_get();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LICENSE_FEATURE_Android2D_get___")]
  public static extern string LICENSE_FEATURE_Android2D_get();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LICENSE_FEATURE_Android3D_get___")]
  public static extern string LICENSE_FEATURE_Android3D_get();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LICENSE_FEATURE_JS2D_get___")]
  public static extern string LICENSE_FEATURE_JS2D_get();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LICENSE_FEATURE_JS3D_get___")]
  public static extern string LICENSE_FEATURE_JS3D_get();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LICENSE_FEATURE_Mac2D_get___")]
  public static extern string LICENSE_FEATURE_Mac2D_get();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LICENSE_FEATURE_Mac3D_get___")]
  public static extern string LICENSE_FEATURE_Mac3D_get();

  /// <summary>
  /// Takes no arguments and returns a raw pointer. A matching delete_AppLicense import is declared
  /// as well, so any release of that pointer goes through it.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_AppLicense_GetInstance___")]
  public static extern IntPtr AppLicense_GetInstance();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_AppLicense___")]
  public static extern void delete_AppLicense(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_AppLicense_Reset___")]
  public static extern void AppLicense_Reset(HandleRef self);

  /// <summary>
  /// SetLicense and MergeLicense both take UTF-16 text and return a 4-byte bool, so a caller learns
  /// only success or failure, not the reason.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_AppLicense_SetLicense___")]
  public static extern bool AppLicense_SetLicense(HandleRef self, [MarshalAs(UnmanagedType.LPWStr)] string license);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_AppLicense_MergeLicense___")]
  public static extern bool AppLicense_MergeLicense(HandleRef self, [MarshalAs(UnmanagedType.LPWStr)] string license);

  /// <summary>
  /// Returns the decoder as a raw pointer; it is wrapped in a HandleRef before use with any Decoder
  /// import.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_AppLicense_GetDecoder___")]
  public static extern IntPtr AppLicense_GetDecoder(HandleRef self);

  /// <summary>
  /// Pairs a bool ReturnValue with an Ansi OutString. Its int counterpart,
  /// MethodResultOutStringRetInt, uses UTF-16 for its string, so the two holders encode text
  /// differently.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LicensingMethodResultOutStringRetBool_ReturnValue_set___")]
  public static extern void LicensingMethodResultOutStringRetBool_ReturnValue_set(HandleRef self, bool value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LicensingMethodResultOutStringRetBool_ReturnValue_get___")]
  public static extern bool LicensingMethodResultOutStringRetBool_ReturnValue_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LicensingMethodResultOutStringRetBool_OutString_set___")]
  public static extern void LicensingMethodResultOutStringRetBool_OutString_set(HandleRef self, string value);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_LicensingMethodResultOutStringRetBool_OutString_get___")]
  public static extern string LicensingMethodResultOutStringRetBool_OutString_get(HandleRef self);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_LicensingMethodResultOutStringRetBool___")]
  public static extern IntPtr new_LicensingMethodResultOutStringRetBool();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_LicensingMethodResultOutStringRetBool___")]
  public static extern void delete_LicensingMethodResultOutStringRetBool(HandleRef self);

  /// <summary>
  /// GetEncrypted and Hash256Encode64 take UTF-16 input and return UTF-16 output, unlike most
  /// NativeCredentials getters, which return Ansi strings.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetEncrypted___")]
  [return: MarshalAs(UnmanagedType.LPWStr)]
  public static extern string NativeCredentials_GetEncrypted([MarshalAs(UnmanagedType.LPWStr)] string input);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_Hash256Encode64___")]
  [return: MarshalAs(UnmanagedType.LPWStr)]
  public static extern string NativeCredentials_Hash256Encode64([MarshalAs(UnmanagedType.LPWStr)] string input);

  /// <summary>
  /// The NativeCredentials imports that follow take no self handle, so they act on no object passed
  /// from managed code; any state they read or change is held on the native side.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_SetAssemblyName___")]
  public static extern bool NativeCredentials_SetAssemblyName([MarshalAs(UnmanagedType.LPWStr)] string assemblyName);

  /// <summary>
  /// Each Set and Merge key import comes in an Ansi form and a W form taking UTF-16; a key with
  /// only ASCII characters reaches native code the same way through either.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_SetDesigntimeLicenseKey___")]
  public static extern bool NativeCredentials_SetDesigntimeLicenseKey(string key);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_SetDesigntimeLicenseKeyW___")]
  public static extern bool NativeCredentials_SetDesigntimeLicenseKeyW([MarshalAs(UnmanagedType.LPWStr)] string key);

  /// <summary>
  /// Only the Ansi SetRuntimeLicenseKey takes an extra result handle; the W form does not, so the
  /// two are not drop-in replacements for each other.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_SetRuntimeLicenseKey___")]
  public static extern bool NativeCredentials_SetRuntimeLicenseKey(string key, HandleRef result);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_SetRuntimeLicenseKeyW___")]
  public static extern bool NativeCredentials_SetRuntimeLicenseKeyW([MarshalAs(UnmanagedType.LPWStr)] string key);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_MergeRuntimeLicenseKey___")]
  public static extern bool NativeCredentials_MergeRuntimeLicenseKey(string key);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_MergeRuntimeLicenseKeyW___")]
  public static extern bool NativeCredentials_MergeRuntimeLicenseKeyW([MarshalAs(UnmanagedType.LPWStr)] string key);

  /// <summary>
  /// Returns a raw pointer rather than a bool, so error details come back through an object rather
  /// than through a single flag.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_SetRuntimeLicenseKeyReturnErrors___")]
  public static extern IntPtr NativeCredentials_SetRuntimeLicenseKeyReturnErrors([MarshalAs(UnmanagedType.LPWStr)] string key);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetRuntimeKeyStatus___")]
  public static extern string NativeCredentials_GetRuntimeKeyStatus();

  /// <summary>
  /// Resets the native runtime license state with no arguments and no return value; callers see its
  /// effect only through later NativeCredentials reads.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_ResetRuntimeLicense___")]
  public static extern void NativeCredentials_ResetRuntimeLicense();

  /// <summary>
  /// These checks take no arguments and return a 4-byte bool each, so they report on native-side
  /// state set by the Set and Merge key imports above, not on anything passed here.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_CheckLicenseValid___")]
  public static extern bool NativeCredentials_CheckLicenseValid();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_CheckMachineIdValid___")]
  public static extern bool NativeCredentials_CheckMachineIdValid();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_AllowResampling___")]
  public static extern bool NativeCredentials_AllowResampling();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_CheckLicenseByUrl___")]
  public static extern bool NativeCredentials_CheckLicenseByUrl();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetLicenseType___")]
  public static extern int NativeCredentials_GetLicenseType();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetProductCode___")]
  public static extern string NativeCredentials_GetProductCode();

  /// <summary>
  /// Like Decoder_HasFeature it returns int, not bool, and takes the feature name as an Ansi
  /// string.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_HasFeature___")]
  public static extern int NativeCredentials_HasFeature(string feature);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_CheckDomain___")]
  public static extern bool NativeCredentials_CheckDomain(string domain);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetLicenseDaysRemaining___")]
  public static extern int NativeCredentials_GetLicenseDaysRemaining();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetAllowDebugging___")]
  public static extern bool NativeCredentials_GetAllowDebugging();

  /// <summary>
  /// The credential getters return strings in the default Ansi form, and the marshaler frees each
  /// returned native buffer after copying.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetExpiryDate___")]
  public static extern string NativeCredentials_GetExpiryDate();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetOrderId___")]
  public static extern string NativeCredentials_GetOrderId();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetEncryptedOrderId___")]
  public static extern string NativeCredentials_GetEncryptedOrderId();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetDeveloperCount___")]
  public static extern int NativeCredentials_GetDeveloperCount();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetLicenseErrors___")]
  public static extern string NativeCredentials_GetLicenseErrors();

  /// <summary>
  /// This challenge trio mirrors the Decoder one but needs no decoder handle: two Ansi string
  /// results and an int status.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetLicenseChallenge___")]
  public static extern string NativeCredentials_GetLicenseChallenge();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_ValidateChallenge___")]
  public static extern string NativeCredentials_ValidateChallenge(string challenge);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_ApplyLicenseResponse___")]
  public static extern int NativeCredentials_ApplyLicenseResponse(string response);

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_RequiresValidation___")]
  public static extern bool NativeCredentials_RequiresValidation();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_Dump___")]
  public static extern string NativeCredentials_Dump();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetBuildStamp___")]
  public static extern string NativeCredentials_GetBuildStamp();

  /// <summary>
  /// The GetLicenseFeatureName getters return feature names as Ansi strings, alongside the
  /// LICENSE_FEATURE getters declared earlier.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetLicenseFeatureName2d___")]
  public static extern string NativeCredentials_GetLicenseFeatureName2d();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetLicenseFeatureName3d___")]
  public static extern string NativeCredentials_GetLicenseFeatureName3d();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetLicenseFeatureNameWpf2d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameWpf2d();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetLicenseFeatureNameWpf3d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameWpf3d();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetLicenseFeatureNameEnterprise___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameEnterprise();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetLicenseFeatureNameIos2d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameIos2d();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetLicenseFeatureNameIos3d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameIos3d();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetLicenseFeatureNameMac2d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameMac2d();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetLicenseFeatureNameMac3d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameMac3d();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetLicenseFeatureNameAndroid2d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameAndroid2d();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetLicenseFeatureNameAndroid3d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameAndroid3d();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetLicenseFeatureNameJS2d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameJS2d();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_NativeCredentials_GetLicenseFeatureNameJS3d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameJS3d();

  /// <summary>
  /// A NativeCredentials object can be created and deleted, though the credential imports above
  /// take no handle and so are called without one.
  /// </summary>
  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_new_NativeCredentials___")]
  public static extern IntPtr new_NativeCredentials();

  [DllImport("QuasaliaLicensingNative", EntryPoint="CSharp_AbtfLicensingfNative_delete_NativeCredentials___")]
  public static extern void delete_NativeCredentials(HandleRef self);

  /// <summary>
  /// Runs once per process before the first use of any LicensingNative member, extern imports
  /// included, after the null field initializers above have run. It passes only a numeric id and
  /// two nulls to NativeInvoker.Invoke; if that call throws, the runtime raises
  /// TypeInitializationException and every later use of this class throws too.
  /// </summary>
  static LicensingNative() {
    NativeInvoker.Invoke(5599909, null, null);
  }

  /// <summary>
  /// Empty; creating an instance still triggers the static constructor first if it has not yet run.
  /// </summary>
  public LicensingNative() {
  }

  /// <summary>
  /// Holds one static delegate per exception kind and the two registration imports. Its SetPending
  /// methods each forward their arguments to NativeInvoker.Invoke with a fixed numeric id.
  /// </summary>
  protected class ExceptionCallbacks {
    /// <summary>
    /// A delegate handed to native code as a function pointer must stay reachable for as long as
    /// native code may call it. A static field like this one keeps it from being collected once
    /// assigned; a collected delegate called from native code fails at run time.
    /// </summary>
    private static LicensingNative.ExceptionCallbacks.ExceptionHandler applicationDelegate;

    private static LicensingNative.ExceptionCallbacks.ExceptionHandler arithmeticDelegate;

    private static LicensingNative.ExceptionCallbacks.ExceptionHandler divideByZeroDelegate;

    private static LicensingNative.ExceptionCallbacks.ExceptionHandler indexOutOfRangeDelegate;

    private static LicensingNative.ExceptionCallbacks.ExceptionHandler invalidCastDelegate;

    private static LicensingNative.ExceptionCallbacks.ExceptionHandler invalidOperationDelegate;

    private static LicensingNative.ExceptionCallbacks.ExceptionHandler ioDelegate;

    private static LicensingNative.ExceptionCallbacks.ExceptionHandler nullReferenceDelegate;

    private static LicensingNative.ExceptionCallbacks.ExceptionHandler outOfMemoryDelegate;

    private static LicensingNative.ExceptionCallbacks.ExceptionHandler overflowDelegate;

    private static LicensingNative.ExceptionCallbacks.ExceptionHandler systemDelegate;

    /// <summary>
    /// The three argument-exception kinds use ExceptionArgumentHandler, which adds a paramName
    /// after the message; the other eleven use the single-argument ExceptionHandler.
    /// </summary>
    private static LicensingNative.ExceptionCallbacks.ExceptionArgumentHandler argumentDelegate;

    private static LicensingNative.ExceptionCallbacks.ExceptionArgumentHandler argumentNullDelegate;

    private static LicensingNative.ExceptionCallbacks.ExceptionArgumentHandler argumentOutOfRangeDelegate;

    /// <summary>
    /// The native side binds the eleven handlers by position: application, arithmetic, divide by
    /// zero, index out of range, invalid cast, invalid operation, I/O, null reference, out of
    /// memory, overflow, system. All share one delegate type, so passing two in swapped order
    /// compiles and routes each kind to the wrong handler.
    /// </summary>
    [DllImport("QuasaliaLicensingNative", EntryPoint="SWIGRegisterExceptionCallbacks_QuasaliaLicensingNative")]
    public static extern void RegisterExceptionCallbacks(
      LicensingNative.ExceptionCallbacks.ExceptionHandler applicationHandler, 
      LicensingNative.ExceptionCallbacks.ExceptionHandler arithmeticHandler, 
      LicensingNative.ExceptionCallbacks.ExceptionHandler divideByZeroHandler, 
      LicensingNative.ExceptionCallbacks.ExceptionHandler indexOutOfRangeHandler, 
      LicensingNative.ExceptionCallbacks.ExceptionHandler invalidCastHandler, 
      LicensingNative.ExceptionCallbacks.ExceptionHandler invalidOperationHandler, 
      LicensingNative.ExceptionCallbacks.ExceptionHandler ioHandler, 
      LicensingNative.ExceptionCallbacks.ExceptionHandler nullReferenceHandler, 
      LicensingNative.ExceptionCallbacks.ExceptionHandler outOfMemoryHandler, 
      LicensingNative.ExceptionCallbacks.ExceptionHandler overflowHandler, 
      LicensingNative.ExceptionCallbacks.ExceptionHandler systemHandler
    );

    /// <summary>
    /// Three handlers in order: argument, argument null, argument out of range. They share one
    /// delegate type, so their order is also unchecked by the compiler.
    /// </summary>
    [DllImport("QuasaliaLicensingNative", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_QuasaliaLicensingNative")]
    public static extern void RegisterExceptionArgumentCallbacks(
      LicensingNative.ExceptionCallbacks.ExceptionArgumentHandler argumentHandler, 
      LicensingNative.ExceptionCallbacks.ExceptionArgumentHandler argumentNullHandler, 
      LicensingNative.ExceptionCallbacks.ExceptionArgumentHandler argumentOutOfRangeHandler
    );

    /// <summary>
    /// Packs the message as the only element of a one-item object array and hands it, with a fixed
    /// method id and null, to NativeInvoker.Invoke. Every single-message SetPending method below
    /// follows this same shape with its own id.
    /// </summary>
    private static void SetPendingApplicationException(string message) {
      int methodId = 5600727;
      object[] args = new object[1];
      args[0] = message;
      NativeInvoker.Invoke(methodId, null, args);
    }

    private static void SetPendingArithmeticException(string message) {
      int methodId = 5600740;
      object[] args = new object[1];
      args[0] = message;
      NativeInvoker.Invoke(methodId, null, args);
    }

    private static void SetPendingDivideByZeroException(string message) {
      int methodId = 5600305;
      object[] args = new object[1];
      args[0] = message;
      NativeInvoker.Invoke(methodId, null, args);
    }

    private static void SetPendingIndexOutOfRangeException(string message) {
      int methodId = 5600350;
      object[] args = new object[1];
      args[0] = message;
      NativeInvoker.Invoke(methodId, null, args);
    }

    private static void SetPendingInvalidCastException(string message) {
      int methodId = 5600363;
      object[] args = new object[1];
      args[0] = message;
      NativeInvoker.Invoke(methodId, null, args);
    }

    private static void SetPendingInvalidOperationException(string message) {
      int methodId = 5600440;
      object[] args = new object[1];
      args[0] = message;
      NativeInvoker.Invoke(methodId, null, args);
    }

    private static void SetPendingIOException(string message) {
      int methodId = 5600453;
      object[] args = new object[1];
      args[0] = message;
      NativeInvoker.Invoke(methodId, null, args);
    }

    private static void SetPendingNullReferenceException(string message) {
      int methodId = 5601042;
      object[] args = new object[1];
      args[0] = message;
      NativeInvoker.Invoke(methodId, null, args);
    }

    private static void SetPendingOutOfMemoryException(string message) {
      int methodId = 5601087;
      object[] args = new object[1];
      args[0] = message;
      NativeInvoker.Invoke(methodId, null, args);
    }

    private static void SetPendingOverflowException(string message) {
      int methodId = 5601100;
      object[] args = new object[1];
      args[0] = message;
      NativeInvoker.Invoke(methodId, null, args);
    }

    /// <summary>
    /// Last of the eleven single-message forwarders; like the rest it returns nothing and passes
    /// the message through unchanged, null included.
    /// </summary>
    private static void SetPendingSystemException(string message) {
      int methodId = 5601177;
      object[] args = new object[1];
      args[0] = message;
      NativeInvoker.Invoke(methodId, null, args);
    }

    /// <summary>
    /// The two-argument forwarders place message at index 0 and paramName at index 1 of a two-item
    /// array, matching the ExceptionArgumentHandler parameter order.
    /// </summary>
    private static void SetPendingArgumentException(string message, string paramName) {
      int methodId = 5601190;
      object[] args = new object[2];
      args[0] = message;
      args[1] = paramName;
      NativeInvoker.Invoke(methodId, null, args);
    }

    private static void SetPendingArgumentNullException(string message, string paramName) {
      int methodId = 5601271;
      object[] args = new object[2];
      args[0] = message;
      args[1] = paramName;
      NativeInvoker.Invoke(methodId, null, args);
    }

    private static void SetPendingArgumentOutOfRangeException(string message, string paramName) {
      int methodId = 5600836;
      object[] args = new object[2];
      args[0] = message;
      args[1] = paramName;
      NativeInvoker.Invoke(methodId, null, args);
    }

    /// <summary>
    /// Passes only an id and two nulls to NativeInvoker.Invoke. It runs once, before the first use
    /// of this nested type, independently of the outer class's static constructor.
    /// </summary>
    static ExceptionCallbacks() {
      NativeInvoker.Invoke(5600977, null, null);
    }

    public ExceptionCallbacks() {
    }

    /// <summary>
    /// With no MarshalAs, a native caller's message arrives in the default Ansi string form, and
    /// the delegate uses the platform's default calling convention for function pointers.
    /// </summary>
    public delegate void ExceptionHandler(string message);

    /// <summary>
    /// Adds paramName after message; both are strings in the default Ansi form.
    /// </summary>
    public delegate void ExceptionArgumentHandler(string message, string paramName);
  }

  /// <summary>
  /// Public, unlike the other nested classes, so code outside LicensingNative can read and set the
  /// pending-exception state directly.
  /// </summary>
  public class PendingExceptionState {
    /// <summary>
    /// ThreadStatic gives each thread its own copy of this field, so an exception recorded on one
    /// thread is not visible from another. A ThreadStatic field must not rely on an initializer,
    /// since an initializer would run on only one thread; this one has none and starts as null on
    /// every thread.
    /// </summary>
    [ThreadStatic]
    private static Exception pendingException;

    /// <summary>
    /// Not ThreadStatic, so this count is shared by all threads, unlike pendingException above; any
    /// update to it from several threads needs the lock object below.
    /// </summary>
    private static int numExceptionsPending;

    /// <summary>
    /// Declared with no initializer, so it is null until assigned; a lock statement on a null
    /// object throws ArgumentNullException.
    /// </summary>
    private static object exceptionsLock;

    /// <summary>
    /// The object returned by NativeInvoker.Invoke is unboxed to bool. A null result throws
    /// NullReferenceException, and a boxed value of any other type throws InvalidCastException.
    /// </summary>
    public static bool IsPendingException {get {
      return (bool)NativeInvoker.Invoke(5601485, null, null);
    }}

    /// <summary>
    /// Wraps the exception as the single argument and forwards it with a fixed id; a null exception
    /// is passed through as a null array element.
    /// </summary>
    public static void SetPendingException(Exception exception) {
      int methodId = 5602109;
      object[] args = new object[1];
      args[0] = exception;
      NativeInvoker.Invoke(methodId, null, args);
    }

    /// <summary>
    /// Casts the returned object to Exception. A null result passes through as null rather than
    /// throwing, so callers must check for null before rethrowing.
    /// </summary>
    public static Exception TakePendingException() {
      return (Exception)NativeInvoker.Invoke(5602272, null, null);
    }

    /// <summary>
    /// Runs once before first use of PendingExceptionState, with the same id-and-nulls call shape
    /// as the other static constructors.
    /// </summary>
    static PendingExceptionState() {
      NativeInvoker.Invoke(5602710, null, null);
    }

    public PendingExceptionState() {
    }
  }

  /// <summary>
  /// Holds the delegate that native code calls to turn a native string into a managed one, plus its
  /// registration import.
  /// </summary>
  protected class StringCallbacks {
    /// <summary>
    /// Kept in a static field so the delegate passed through RegisterStringCallback stays reachable
    /// while native code holds its function pointer.
    /// </summary>
    private static LicensingNative.StringCallbacks.StringCallback stringDelegate;

    /// <summary>
    /// Registers a single callback and returns nothing, so there is no managed-side signal that
    /// registration succeeded.
    /// </summary>
    [DllImport("QuasaliaLicensingNative", EntryPoint="SWIGRegisterStringCallback_QuasaliaLicensingNative")]
    public static extern void RegisterStringCallback(LicensingNative.StringCallbacks.StringCallback callback);

    /// <summary>
    /// Forwards the string as the only argument with a fixed id and casts the result to string. A
    /// null result passes through as null, and a non-string result throws InvalidCastException.
    /// </summary>
    private static string CreateString(string value) {
      int methodId = 5602738;
      object[] args = new object[1];
      args[0] = value;
      return (string)NativeInvoker.Invoke(methodId, null, args);
    }

    static StringCallbacks() {
      NativeInvoker.Invoke(5602724, null, null);
    }

    public StringCallbacks() {
    }

    /// <summary>
    /// The string parameter arrives in the default Ansi form. The returned string is copied by the
    /// marshaler into a native buffer allocated with CoTaskMemAlloc, which the native caller then
    /// owns.
    /// </summary>
    public delegate string StringCallback(string message);
  }

  /// <summary>
  /// UTF-16 counterpart of StringCallbacks. Its delegate receives a raw pointer rather than a
  /// marshaled string, and its return is marshaled as UTF-16.
  /// </summary>
  protected class WStringCallbacks {
    private static LicensingNative.WStringCallbacks.WStringCallback wstringDelegate;

    [DllImport("QuasaliaLicensingNative", EntryPoint="SWIGRegisterWStringCallback_QuasaliaLicensingNative")]
    public static extern void RegisterWStringCallback(LicensingNative.WStringCallbacks.WStringCallback callback);

    /// <summary>
    /// The pointer is boxed into the object array unchanged, so reading the text it points to
    /// happens inside the call to NativeInvoker.Invoke, not here.
    /// </summary>
    private static string CreateWString([MarshalAs(UnmanagedType.LPWStr)] IntPtr value) {
      int methodId = 5602784;
      object[] args = new object[1];
      args[0] = value;
      return (string)NativeInvoker.Invoke(methodId, null, args);
    }

    /// <summary>
    /// Same one-time id-and-nulls call as the sibling static constructors, run before this nested
    /// type is first used.
    /// </summary>
    static WStringCallbacks() {
      NativeInvoker.Invoke(5602331, null, null);
    }

    public WStringCallbacks() {
    }

    /// <summary>
    /// The parameter is a plain IntPtr, so the marshaler does not convert or free the incoming
    /// text. The return is marshaled as null-terminated UTF-16 into a buffer the native caller
    /// receives.
    /// </summary>
    [return: MarshalAs(UnmanagedType.LPWStr)]
    public delegate string WStringCallback(IntPtr message);
  }
}
