/*
 * Declares the managed entry points into the SciChartCoreNative library and sets up the callbacks
 * that let native code hand errors and strings back to managed code. The extern methods cover
 * three areas: a native integer vector with list-style operations, a small result record that
 * holds a bool and a string, and a large set of licence queries and setters. The class's static
 * constructor creates the three nested callback classes, and each of their static constructors
 * registers managed delegates with the native library. Native errors do not come back as return
 * values here; a callback records them as a pending exception in ExceptionDispatcher, where
 * callers can later check for them and take them.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The class has an explicit static constructor, so the runtime runs it before the first call to
/// any static member, including the extern methods. The callback registration therefore happens
/// before the first native call made through this class.
/// </summary>
class SciChartNativeBindings
{

  /// <summary>
  /// These fields are assigned only in the static constructor. Creating each instance is what
  /// triggers that nested class's static constructor, and that constructor does the registration
  /// with the native library.
  /// </summary>
  protected static ExceptionCallbacks ExceptionRegistrar;
  protected static StringCallbacks StringRegistrar;
  protected static WStringCallbacks WStringRegistrar;

  /// <summary>
  /// The IntVector group works on a native vector object through a HandleRef. HandleRef keeps the
  /// managed wrapper it names alive until the call returns, so the wrapper's finalizer cannot free
  /// the native object partway through a call.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_Clear___")]
  public static extern void CSharp_SciChartfCorefCppfInterop_IntVector_Clear___(HandleRef jarg1);

  /// <summary>
  /// The value is passed by value as a 32-bit int. Like the other IntVector mutators, it returns
  /// nothing, so any failure can reach managed code only through the registered exception
  /// callbacks.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_Add___")]
  public static extern void CSharp_SciChartfCorefCppfInterop_IntVector_Add___(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Size and capacity come back as uint. A caller that exposes them as an int count must convert,
  /// and the conversion overflows for values above int.MaxValue.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_size___")]
  public static extern uint CSharp_SciChartfCorefCppfInterop_IntVector_size___(HandleRef jarg1);

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_capacity___")]
  public static extern uint CSharp_SciChartfCorefCppfInterop_IntVector_capacity___(HandleRef jarg1);

  /// <summary>
  /// The requested capacity is passed as uint, so a negative managed count has to be rejected or
  /// converted before this call.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_reserve___")]
  public static extern void CSharp_SciChartfCorefCppfInterop_IntVector_reserve___(HandleRef jarg1, uint jarg2);

  /// <summary>
  /// Each constructor returns a raw native pointer with no owner on the managed side. Whoever
  /// receives it must wrap it and eventually pass it to delete_IntVector exactly once.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_new_IntVector__SWIG_0___")]
  public static extern IntPtr CSharp_SciChartfCorefCppfInterop_new_IntVector__SWIG_0___();

  /// <summary>
  /// This overload takes another native vector through a HandleRef, so that source object must stay
  /// alive for the whole call.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_new_IntVector__SWIG_1___")]
  public static extern IntPtr CSharp_SciChartfCorefCppfInterop_new_IntVector__SWIG_1___(HandleRef jarg1);

  /// <summary>
  /// This overload takes a single int rather than a handle. The shown code does not say what that
  /// int means.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_new_IntVector__SWIG_2___")]
  public static extern IntPtr CSharp_SciChartfCorefCppfInterop_new_IntVector__SWIG_2___(int jarg1);

  /// <summary>
  /// Both item getters take the vector handle and an int index and return the element as an int.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_getitemcopy___")]
  public static extern int CSharp_SciChartfCorefCppfInterop_IntVector_getitemcopy___(HandleRef jarg1, int jarg2);

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_getitem___")]
  public static extern int CSharp_SciChartfCorefCppfInterop_IntVector_getitem___(HandleRef jarg1, int jarg2);

  /// <summary>
  /// The arguments are the handle, then the index, then the new value; swapping the two ints still
  /// compiles but writes the wrong slot.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_setitem___")]
  public static extern void CSharp_SciChartfCorefCppfInterop_IntVector_setitem___(HandleRef jarg1, int jarg2, int jarg3);

  /// <summary>
  /// The second handle is the source vector whose elements are appended; both native objects must
  /// be alive during the call.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_AddRange___")]
  public static extern void CSharp_SciChartfCorefCppfInterop_IntVector_AddRange___(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// This returns a pointer to a separate native vector, which needs its own delete_IntVector call
  /// independent of the source vector.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_GetRange___")]
  public static extern IntPtr CSharp_SciChartfCorefCppfInterop_IntVector_GetRange___(HandleRef jarg1, int jarg2, int jarg3);

  /// <summary>
  /// The index comes before the value here, the same order setitem uses.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_Insert___")]
  public static extern void CSharp_SciChartfCorefCppfInterop_IntVector_Insert___(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_InsertRange___")]
  public static extern void CSharp_SciChartfCorefCppfInterop_IntVector_InsertRange___(HandleRef jarg1, int jarg2, HandleRef jarg3);

  /// <summary>
  /// RemoveAt takes one index, while RemoveRange takes two ints after the handle.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_RemoveAt___")]
  public static extern void CSharp_SciChartfCorefCppfInterop_IntVector_RemoveAt___(HandleRef jarg1, int jarg2);

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_RemoveRange___")]
  public static extern void CSharp_SciChartfCorefCppfInterop_IntVector_RemoveRange___(HandleRef jarg1, int jarg2, int jarg3);

  /// <summary>
  /// This is a static-style factory that takes no handle and returns a new native vector pointer,
  /// with the same ownership duty as the constructors.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_Repeat___")]
  public static extern IntPtr CSharp_SciChartfCorefCppfInterop_IntVector_Repeat___(int jarg1, int jarg2);

  /// <summary>
  /// The two Reverse bindings use shorter managed names than their entry points, so callers must
  /// use these names and not the long form.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_Reverse__SWIG_0___")]
  public static extern void IntVector_Reverse__SWIG_0(HandleRef jarg1);

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_Reverse__SWIG_1___")]
  public static extern void IntVector_Reverse__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_SetRange___")]
  public static extern void CSharp_SciChartfCorefCppfInterop_IntVector_SetRange___(HandleRef jarg1, int jarg2, HandleRef jarg3);

  /// <summary>
  /// The bool results here use default marshalling, which reads a 4-byte value where any nonzero
  /// value means true.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_Contains___")]
  public static extern bool CSharp_SciChartfCorefCppfInterop_IntVector_Contains___(HandleRef jarg1, int jarg2);

  /// <summary>
  /// IndexOf and LastIndexOf return the position as an int. The shown code does not define the
  /// value returned when the item is absent.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_IndexOf___")]
  public static extern int CSharp_SciChartfCorefCppfInterop_IntVector_IndexOf___(HandleRef jarg1, int jarg2);

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_LastIndexOf___")]
  public static extern int CSharp_SciChartfCorefCppfInterop_IntVector_LastIndexOf___(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Remove reports through its bool result whether the native side removed anything.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_IntVector_Remove___")]
  public static extern bool CSharp_SciChartfCorefCppfInterop_IntVector_Remove___(HandleRef jarg1, int jarg2);

  /// <summary>
  /// This frees the native vector. After it returns, the HandleRef's pointer must not be used
  /// again.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_delete_IntVector___")]
  public static extern void CSharp_SciChartfCorefCppfInterop_delete_IntVector___(HandleRef jarg1);

  /// <summary>
  /// These four accessors read and write the two members of a native result record: a bool return
  /// value and an output string. The record is created and freed by the new and delete functions
  /// that follow.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_LicensingMethodResultOutStringRetBool_ReturnValue_set___")]
  public static extern void LicensingMethodResultOutStringRetBool_ReturnValue_set(HandleRef jarg1, bool jarg2);

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_LicensingMethodResultOutStringRetBool_ReturnValue_get___")]
  public static extern bool LicensingMethodResultOutStringRetBool_ReturnValue_get(HandleRef jarg1);

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_LicensingMethodResultOutStringRetBool_OutString_set___")]
  public static extern void LicensingMethodResultOutStringRetBool_OutString_set(HandleRef jarg1, string jarg2);

  /// <summary>
  /// The string result is converted by the marshaller into a new managed string, so later changes
  /// to the native record do not affect it.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_LicensingMethodResultOutStringRetBool_OutString_get___")]
  public static extern string LicensingMethodResultOutStringRetBool_OutString_get(HandleRef jarg1);

  /// <summary>
  /// The returned pointer must be paired with exactly one
  /// delete_LicensingMethodResultOutStringRetBool call.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_new_LicensingMethodResultOutStringRetBool___")]
  public static extern IntPtr new_LicensingMethodResultOutStringRetBool();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_delete_LicensingMethodResultOutStringRetBool___")]
  public static extern void delete_LicensingMethodResultOutStringRetBool(HandleRef jarg1);

  /// <summary>
  /// Both of these take a handle and return a raw pointer rather than a string. The caller decides
  /// how to wrap and free the native object it points to.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetEncrypted___")]
  public static extern IntPtr NativeCredentials_GetEncrypted(HandleRef jarg1);

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_Hash256Encode64___")]
  public static extern IntPtr NativeCredentials_Hash256Encode64(HandleRef jarg1);

  /// <summary>
  /// The setters return a bool, which a caller can use as the success result of the call.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_SetAssemblyName___")]
  public static extern bool NativeCredentials_SetAssemblyName(HandleRef jarg1);

  /// <summary>
  /// Each setter comes as a pair. The plain form takes a managed string that is marshalled with the
  /// default narrow-string rules, while the W form takes a handle to a native object instead of a
  /// string.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_SetDesigntimeLicenseKey___")]
  public static extern bool NativeCredentials_SetDesigntimeLicenseKey(string jarg1);

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_SetDesigntimeLicenseKeyW___")]
  public static extern bool NativeCredentials_SetDesigntimeLicenseKeyW(HandleRef jarg1);

  /// <summary>
  /// The runtime setter takes both a string and a handle, unlike the designtime setter, which takes
  /// only the string.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_SetRuntimeLicenseKey___")]
  public static extern bool NativeCredentials_SetRuntimeLicenseKey(string jarg1, HandleRef jarg2);

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_SetRuntimeLicenseKeyW___")]
  public static extern bool NativeCredentials_SetRuntimeLicenseKeyW(HandleRef jarg1);

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_MergeRuntimeLicenseKey___")]
  public static extern bool NativeCredentials_MergeRuntimeLicenseKey(string jarg1);

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_MergeRuntimeLicenseKeyW___")]
  public static extern bool NativeCredentials_MergeRuntimeLicenseKeyW(HandleRef jarg1);

  /// <summary>
  /// This returns a native pointer rather than a bool, so the caller has to wrap it and free it.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_SetRuntimeLicenseKeyReturnErrors___")]
  public static extern IntPtr NativeCredentials_SetRuntimeLicenseKeyReturnErrors(HandleRef jarg1);

  /// <summary>
  /// Most of the NativeCredentials calls from here on take no handle, so the state they read or
  /// reset is held inside the native library rather than in any managed object.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetRuntimeKeyStatus___")]
  public static extern string NativeCredentials_GetRuntimeKeyStatus();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_ResetRuntimeLicense___")]
  public static extern void NativeCredentials_ResetRuntimeLicense();

  /// <summary>
  /// These checks take no arguments and return bool with 4-byte marshalling.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_CheckLicenseValid___")]
  public static extern bool NativeCredentials_CheckLicenseValid();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_CheckMachineIdValid___")]
  public static extern bool NativeCredentials_CheckMachineIdValid();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_AllowResampling___")]
  public static extern bool NativeCredentials_AllowResampling();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_CheckLicenseByUrl___")]
  public static extern bool NativeCredentials_CheckLicenseByUrl();

  /// <summary>
  /// The licence type is returned as a raw int. The shown code does not map its values to names.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetLicenseType___")]
  public static extern int NativeCredentials_GetLicenseType();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetProductCode___")]
  public static extern string NativeCredentials_GetProductCode();

  /// <summary>
  /// HasFeature returns an int, not a bool, so callers must decide for themselves which values
  /// count as present.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_HasFeature___")]
  public static extern int NativeCredentials_HasFeature(string jarg1);

  /// <summary>
  /// The domain string is marshalled in and a bool comes back.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_CheckDomain___")]
  public static extern bool NativeCredentials_CheckDomain(string jarg1);

  /// <summary>
  /// The remaining days are returned as an int.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetLicenseDaysRemaining___")]
  public static extern int NativeCredentials_GetLicenseDaysRemaining();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetAllowDebugging___")]
  public static extern bool NativeCredentials_GetAllowDebugging();

  /// <summary>
  /// The expiry date comes back as a string, not as a date value, so any parsing is up to the
  /// caller.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetExpiryDate___")]
  public static extern string NativeCredentials_GetExpiryDate();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetOrderId___")]
  public static extern string NativeCredentials_GetOrderId();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetEncryptedOrderId___")]
  public static extern string NativeCredentials_GetEncryptedOrderId();

  /// <summary>
  /// The developer count is returned as an int.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetDeveloperCount___")]
  public static extern int NativeCredentials_GetDeveloperCount();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetLicenseErrors___")]
  public static extern string NativeCredentials_GetLicenseErrors();

  /// <summary>
  /// The challenge getter takes no input and returns a string. ValidateChallenge takes a string and
  /// returns a string, and ApplyLicenseResponse takes a string and returns an int.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetLicenseChallenge___")]
  public static extern string NativeCredentials_GetLicenseChallenge();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_ValidateChallenge___")]
  public static extern string NativeCredentials_ValidateChallenge(string jarg1);

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_ApplyLicenseResponse___")]
  public static extern int NativeCredentials_ApplyLicenseResponse(string jarg1);

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_RequiresValidation___")]
  public static extern bool NativeCredentials_RequiresValidation();

  /// <summary>
  /// Unlike its neighbours, this binding keeps the full entry-point name as its managed name.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_Dump___")]
  public static extern string CSharp_SciChartfCorefCppfInterop_NativeCredentials_Dump___();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetBuildStamp___")]
  public static extern string NativeCredentials_GetBuildStamp();

  /// <summary>
  /// Each feature-name getter takes no arguments and returns one string from the native side; the
  /// group differs only by platform and 2d or 3d suffix.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetLicenseFeatureName2d___")]
  public static extern string NativeCredentials_GetLicenseFeatureName2d();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetLicenseFeatureName3d___")]
  public static extern string NativeCredentials_GetLicenseFeatureName3d();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetLicenseFeatureNameWpf2d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameWpf2d();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetLicenseFeatureNameWpf3d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameWpf3d();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetLicenseFeatureNameEnterprise___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameEnterprise();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetLicenseFeatureNameIos2d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameIos2d();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetLicenseFeatureNameIos3d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameIos3d();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetLicenseFeatureNameMac2d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameMac2d();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetLicenseFeatureNameMac3d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameMac3d();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetLicenseFeatureNameAndroid2d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameAndroid2d();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetLicenseFeatureNameAndroid3d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameAndroid3d();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetLicenseFeatureNameJS2d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameJS2d();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_NativeCredentials_GetLicenseFeatureNameJS3d___")]
  public static extern string NativeCredentials_GetLicenseFeatureNameJS3d();

  /// <summary>
  /// The credentials constructor returns a raw pointer that must be freed once through
  /// delete_NativeCredentials.
  /// </summary>
  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_new_NativeCredentials___")]
  public static extern IntPtr CSharp_SciChartfCorefCppfInterop_new_NativeCredentials___();

  [DllImport("SciChartCoreNative", EntryPoint="CSharp_SciChartfCorefCppfInterop_delete_NativeCredentials___")]
  public static extern void CSharp_SciChartfCorefCppfInterop_delete_NativeCredentials___(HandleRef jarg1);

  /// <summary>
  /// This runs once per AppDomain, before any static member of the class is used. Each nested
  /// class's own static field initializers and static constructor run when that class is first
  /// instantiated here.
  /// </summary>
  static SciChartNativeBindings() {
    ExceptionRegistrar = new ExceptionCallbacks();
    StringRegistrar = new StringCallbacks();
    WStringRegistrar = new WStringCallbacks();
  }

  /// <summary>
  /// Turns error reports from native code into managed exceptions that wait in ExceptionDispatcher.
  /// Native code calls one delegate per exception kind, passing a message and, for the argument
  /// kinds, a parameter name.
  /// </summary>
  protected class ExceptionCallbacks
  {
    /// <summary>
    /// This registers the eleven single-message handlers in a fixed parameter order, and the native
    /// side presumably dispatches by position. Reordering the arguments would map native errors to
    /// the wrong managed exception types.
    /// </summary>
    [DllImport("SciChartCoreNative", EntryPoint="SWIGRegisterExceptionCallbacks_SciChartCoreNative")]
    public static extern void SWIGRegisterExceptionCallbacks_SciChartCoreNative(ExceptionCallback applicationDelegate,
      ExceptionCallback arithmeticDelegate, ExceptionCallback divideByZeroDelegate, ExceptionCallback indexOutOfRangeDelegate, 
      ExceptionCallback invalidCastDelegate, ExceptionCallback invalidOperationDelegate, ExceptionCallback ioDelegate, 
      ExceptionCallback nullReferenceDelegate, ExceptionCallback outOfMemoryDelegate, ExceptionCallback overflowDelegate, 
      ExceptionCallback systemExceptionDelegate);
    /// <summary>
    /// This registers the three handlers that also receive a parameter name.
    /// </summary>
    [DllImport("SciChartCoreNative", EntryPoint="SWIGRegisterExceptionArgumentCallbacks_SciChartCoreNative")]
    public static extern void SWIGRegisterExceptionArgumentCallbacks_SciChartCoreNative(ArgumentExceptionCallback argumentDelegate, 
      ArgumentExceptionCallback argumentNullDelegate, ArgumentExceptionCallback argumentOutOfRangeDelegate);

    /// <summary>
    /// Each handler first takes any exception already pending on this thread and nests it as the
    /// inner exception, so repeated reports chain rather than collide. For example, if native code
    /// reports A and then B, the first call stores A and sets the count to 1. The second call takes
    /// A (count 0), then stores B with A inside (count 1).
    /// </summary>
    static void SetPendingApplicationException(string message) {
      ExceptionDispatcher.SetPendingException(new System.ApplicationException(message, ExceptionDispatcher.TakePendingException()));
    }
    static void SetPendingArithmeticException(string message) {
      ExceptionDispatcher.SetPendingException(new System.ArithmeticException(message, ExceptionDispatcher.TakePendingException()));
    }
    static void SetPendingDivideByZeroException(string message) {
      ExceptionDispatcher.SetPendingException(new System.DivideByZeroException(message, ExceptionDispatcher.TakePendingException()));
    }
    static void SetPendingIndexOutOfRangeException(string message) {
      ExceptionDispatcher.SetPendingException(new System.IndexOutOfRangeException(message, ExceptionDispatcher.TakePendingException()));
    }
    static void SetPendingInvalidCastException(string message) {
      ExceptionDispatcher.SetPendingException(new System.InvalidCastException(message, ExceptionDispatcher.TakePendingException()));
    }
    static void SetPendingInvalidOperationException(string message) {
      ExceptionDispatcher.SetPendingException(new System.InvalidOperationException(message, ExceptionDispatcher.TakePendingException()));
    }
    static void SetPendingIOException(string message) {
      ExceptionDispatcher.SetPendingException(new System.IO.IOException(message, ExceptionDispatcher.TakePendingException()));
    }
    static void SetPendingNullReferenceException(string message) {
      ExceptionDispatcher.SetPendingException(new System.NullReferenceException(message, ExceptionDispatcher.TakePendingException()));
    }
    static void SetPendingOutOfMemoryException(string message) {
      ExceptionDispatcher.SetPendingException(new System.OutOfMemoryException(message, ExceptionDispatcher.TakePendingException()));
    }
    static void SetPendingOverflowException(string message) {
      ExceptionDispatcher.SetPendingException(new System.OverflowException(message, ExceptionDispatcher.TakePendingException()));
    }
    static void SetPendingSystemException(string message) {
      ExceptionDispatcher.SetPendingException(new System.SystemException(message, ExceptionDispatcher.TakePendingException()));
    }

    /// <summary>
    /// ArgumentException has a constructor that takes message, parameter name and inner exception,
    /// so the earlier pending exception can be chained directly here.
    /// </summary>
    static void SetPendingArgumentException(string message, string paramName) {
      ExceptionDispatcher.SetPendingException(new System.ArgumentException(message, paramName, ExceptionDispatcher.TakePendingException()));
    }
    /// <summary>
    /// The ArgumentNullException and ArgumentOutOfRangeException constructors that take a parameter
    /// name and a message have no inner-exception parameter. Instead, the earlier exception's
    /// message is appended to the text, and the earlier exception object itself is dropped.
    /// </summary>
    static void SetPendingArgumentNullException(string message, string paramName) {
      Exception e = ExceptionDispatcher.TakePendingException();
      if (e != null) message = message + " Inner Exception: " + e.Message;
      ExceptionDispatcher.SetPendingException(new System.ArgumentNullException(paramName, message));
    }
    static void SetPendingArgumentOutOfRangeException(string message, string paramName) {
      Exception e = ExceptionDispatcher.TakePendingException();
      if (e != null) message = message + " Inner Exception: " + e.Message;
      ExceptionDispatcher.SetPendingException(new System.ArgumentOutOfRangeException(paramName, message));
    }

    /// <summary>
    /// These signatures must match what the native side calls. Strings passed through them use the
    /// default marshalling.
    /// </summary>
    public delegate void ExceptionCallback(string message);
    public delegate void ArgumentExceptionCallback(string message, string paramName);

    /// <summary>
    /// Static fields keep every delegate reachable for the life of the process. Native code holds
    /// only function pointers, and if a delegate were collected, a later native callback would call
    /// into freed memory.
    /// </summary>
    static ExceptionCallback applicationDelegate = new ExceptionCallback(SetPendingApplicationException);
    static ExceptionCallback arithmeticDelegate = new ExceptionCallback(SetPendingArithmeticException);
    static ExceptionCallback divideByZeroDelegate = new ExceptionCallback(SetPendingDivideByZeroException);
    static ExceptionCallback indexOutOfRangeDelegate = new ExceptionCallback(SetPendingIndexOutOfRangeException);
    static ExceptionCallback invalidCastDelegate = new ExceptionCallback(SetPendingInvalidCastException);
    static ExceptionCallback invalidOperationDelegate = new ExceptionCallback(SetPendingInvalidOperationException);
    static ExceptionCallback ioDelegate = new ExceptionCallback(SetPendingIOException);
    static ExceptionCallback nullReferenceDelegate = new ExceptionCallback(SetPendingNullReferenceException);
    static ExceptionCallback outOfMemoryDelegate = new ExceptionCallback(SetPendingOutOfMemoryException);
    static ExceptionCallback overflowDelegate = new ExceptionCallback(SetPendingOverflowException);
    static ExceptionCallback systemDelegate = new ExceptionCallback(SetPendingSystemException);

    static ArgumentExceptionCallback argumentDelegate = new ArgumentExceptionCallback(SetPendingArgumentException);
    static ArgumentExceptionCallback argumentNullDelegate = new ArgumentExceptionCallback(SetPendingArgumentNullException);
    static ArgumentExceptionCallback argumentOutOfRangeDelegate = new ArgumentExceptionCallback(SetPendingArgumentOutOfRangeException);

    /// <summary>
    /// Static field initializers run before this body, so every delegate already exists when it is
    /// handed to the native library.
    /// </summary>
    static ExceptionCallbacks() {
      SWIGRegisterExceptionCallbacks_SciChartCoreNative(applicationDelegate, 
        arithmeticDelegate, divideByZeroDelegate, indexOutOfRangeDelegate, invalidCastDelegate, invalidOperationDelegate, 
        ioDelegate, nullReferenceDelegate, outOfMemoryDelegate, overflowDelegate, systemDelegate);

      SWIGRegisterExceptionArgumentCallbacks_SciChartCoreNative(argumentDelegate, 
        argumentNullDelegate, argumentOutOfRangeDelegate);
    }
  }

  /// <summary>
  /// Holds at most one pending exception per thread, plus a shared count across all threads. The
  /// count gives a cheap check before the thread-static field is read.
  /// </summary>
  public class ExceptionDispatcher {
    /// <summary>
    /// Each thread sees its own copy of this field. The null initializer runs on only one thread,
    /// but null is also the default value on every other thread.
    /// </summary>
    [System.ThreadStatic]
    private static Exception pendingException = null;
    /// <summary>
    /// This count is shared by all threads. It goes up in SetPendingException and down in
    /// TakePendingException, under exceptionsLock.
    /// </summary>
    private static int numExceptionsPending = 0;
    /// <summary>
    /// The lock object is assigned in the static constructor, before any method can use it.
    /// </summary>
    private static object exceptionsLock = null;

    /// <summary>
    /// Returns true only when the shared count is positive and the current thread's pending field
    /// is non-null. Both conditions must hold.
    /// </summary>
    public static bool HasNoPendingException {
      get {
	bool pending = false;
	if (numExceptionsPending > 0)
	  if (pendingException != null)
	    pending = true;
	return pending;
      } 
    }

    /// <summary>
    /// This throws instead of overwriting when this thread already has a pending exception. The new
    /// exception becomes the inner exception of that ApplicationException, and the earlier one is
    /// included in its message text. The handlers above avoid this path by taking the pending
    /// exception before setting a new one.
    /// </summary>
    public static void SetPendingException(Exception e) {
      if (pendingException != null)
        throw new System.ApplicationException("FATAL: An earlier pending exception from unmanaged code was missed and thus not thrown (" + pendingException.ToString() + ")", e);
      pendingException = e;
      // Only the increment is done under the lock, because the thread-static field needs no
      // locking and the count is shared by all threads.
      lock(exceptionsLock) {
	numExceptionsPending++;
      }
    }

    /// <summary>
    /// Returns the current thread's pending exception and clears it, or returns null when there is
    /// none. It checks the shared count first, and decrements it only when this thread actually had
    /// an exception.
    /// </summary>
    public static Exception TakePendingException() {
      Exception e = null;
      if (numExceptionsPending > 0) {
	if (pendingException != null) {
	  e = pendingException;
	  pendingException = null;
	  lock(exceptionsLock) {
	    numExceptionsPending--;
	  }
	}
      }
      return e;
    }

    /// <summary>
    /// Creates the lock object before any static method of this class can run.
    /// </summary>
    static ExceptionDispatcher() {
      exceptionsLock = new object();
    }
  }



  /// <summary>
  /// Registers a delegate that native code calls to build managed strings from narrow native
  /// strings.
  /// </summary>
  protected class StringCallbacks
  {
    [DllImport("SciChartCoreNative", EntryPoint="SWIGRegisterStringCallback_SciChartCoreNative")]
    public static extern void SWIGRegisterStringCallback_SciChartCoreNative(StringCallback stringDelegate);

    /// <summary>
    /// The marshaller converts the native argument into a managed string before this runs. The
    /// method just returns it, and the result is then marshalled back to native code.
    /// </summary>
    static string CreateString(string cString) {
      return cString;
    }

    public delegate string StringCallback(string message);
    /// <summary>
    /// Held in a static field for the same reason as the exception delegates, so it stays alive
    /// while native code holds a pointer to it.
    /// </summary>
    static StringCallback stringDelegate = new StringCallback(CreateString);

    static StringCallbacks() {
      SWIGRegisterStringCallback_SciChartCoreNative(stringDelegate);
    }
  }

  /// <summary>
  /// Does the same as StringCallbacks but for wide native strings. The argument arrives as a raw
  /// pointer and is converted explicitly, and the return value is marshalled back as LPWStr.
  /// </summary>
  protected class WStringCallbacks
  {
    [DllImport("SciChartCoreNative", EntryPoint="SWIGRegisterWStringCallback_SciChartCoreNative")]
    public static extern void SWIGRegisterWStringCallback_SciChartCoreNative(WStringCallback wstringDelegate);

    /// <summary>
    /// The return attribute sends the managed result back to native code as a null-terminated
    /// UTF-16 string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.LPWStr)]
    public delegate string WStringCallback(IntPtr message);

    /// <summary>
    /// PtrToStringUni reads UTF-16 characters up to the first null terminator and returns null when
    /// the pointer is IntPtr.Zero.
    /// </summary>
    static string CreateWString([MarshalAs(UnmanagedType.LPWStr)] IntPtr cString) {
      return Marshal.PtrToStringUni(cString);
    }

    /// <summary>
    /// The static field keeps this delegate reachable for as long as native code may call it.
    /// </summary>
    static WStringCallback wstringDelegate = new WStringCallback(CreateWString);

    /// <summary>
    /// This runs when the static constructor of the outer class first creates an instance of this
    /// class.
    /// </summary>
    static WStringCallbacks() {
      SWIGRegisterWStringCallback_SciChartCoreNative(wstringDelegate);
    }
  }

}
