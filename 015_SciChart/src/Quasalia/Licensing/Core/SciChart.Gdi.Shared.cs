namespace Quasalia.Licensing.Core { public class HelloRequest { public HelloRequest() { } } }
namespace A {
  using Quasalia.Licensing.Core;
  /// <summary>
  /// Both overloads hand the actual work, together with this factory, to a shared proxy instance;
  /// the validation key is passed through unchanged.
  /// </summary>
  class LicenseFactory : ILicenceFactory {
    public LicenseFactory() { }
    public SFB GetLicense(string licenseCode, string validationKey) => LicenseFromCodeProxy.Instance.Invoke(this, licenseCode, validationKey);
    /// <summary>
    /// Same as the code-based overload, except that the licence comes from the storage strategy
    /// rather than from a literal code.
    /// </summary>
    public SFB GetLicense(ILicenseStorageStrategy storageStrategy, string validationKey) => LicenseFromStorageProxy.Instance.Invoke(this, storageStrategy, validationKey);
  }
}
namespace A {
  class StringCipher {
    public StringCipher () {}
    static readonly string Password = "PLACEHOLDER_PASSWORD";
    static readonly string Salt = "PLACEHOLDER_SALT";
    /// <summary>
    /// Static fields initialise in textual order, so Password and Salt must stay declared above
    /// this line; moved below it, they would still be null when the shared cipher is built.
    /// </summary>
    static readonly WEB DefaultCipher = new WEB(Password, Salt);
    /// <summary>
    /// Uses the shared cipher built once from the built-in password and salt; its output must be
    /// read back with the single-argument Decrypt.
    /// </summary>
    internal static string Encrypt (string text) => DefaultCipher.I (text);
    internal static string Decrypt (string text) => DefaultCipher.J (text);
    /// <summary>
    /// Only the password is replaced here; the salt stays the built-in one. Text is recoverable
    /// only by the Decrypt overload given the same password, not by the single-argument Decrypt.
    /// </summary>
    public static string Encrypt (string text, string password) { var cipher = new WEB (password, StringCipher.Salt); return cipher.I (text); }
    public static string Decrypt (string text, string password) { var cipher = new WEB (password, StringCipher.Salt); return cipher.J (text); }
  }
}
namespace A {
  using System;
  using System.Xml.Linq;
  static class XElementExtensions {
    /// <summary>
    /// A missing attribute gives null, while an attribute that is present but empty gives an empty
    /// string; callers can tell the two apart.
    /// </summary>
    internal static string GetOptionalAttribute (this XElement element, string name) {
      var attribute = element.Attribute (name);
      if (attribute == null) {
        return null;
      }
      return attribute.Value;
    }
    /// <summary>
    /// Throws InvalidOperationException naming the attribute when it is absent. An empty value is
    /// still accepted.
    /// </summary>
    internal static string GetRequiredAttribute (this XElement element, string name) {
      var attribute = element.Attribute (name);
      if (attribute == null) {
        throw new InvalidOperationException (string.Format ("Expected attribute <{0}/>", name));
      }
      return attribute.Value;
    }
    /// <summary>
    /// Only the first direct child with this name is read, and Value joins the text of all its
    /// descendants. A missing child throws; an empty child yields an empty string.
    /// </summary>
    internal static string GetRequiredElement (this XElement element, string name) {
      var child = element.Element (name);
      if (child == null) {
        throw new InvalidOperationException (string.Format ("Expected element <{0}/>", name));
      }
      return child.Value;
    }
    /// <summary>
    /// Returns null only when no direct child has this name; nested descendants further down are
    /// not searched.
    /// </summary>
    internal static string GetOptionalElement (this XElement element, string name) {
      var child = element.Element (name);
      if (child == null) {
        return null;
      }
      return child.Value;
    }
  }
}
namespace A {
  using System.ComponentModel;
  using System.Windows;
  static class DesignMode {
    /// <summary>
    /// Reads the default value from the property metadata registered for DependencyObject, so no
    /// element instance is needed. A designer host overrides that default, which makes the result
    /// true there and false in a normal running application.
    /// </summary>
    internal static bool IsInDesignMode => (bool)DesignerProperties.IsInDesignModeProperty.GetMetadata (typeof (DependencyObject)).DefaultValue;
  }
}
namespace A {
  using System.Globalization;
  static class StringExtensions {
    /// <summary>
    /// Because this is an extension method, a null text throws rather than returning null.
    /// Upper-casing follows the given culture's casing rules, so results can differ between
    /// cultures.
    /// </summary>
    internal static string ToUpperCase (this string text, CultureInfo culture) => text.ToUpper(culture);
  }
}
namespace A {
  using System;
  using System.Linq;
  static class TypeExtensions {
    /// <summary>
    /// Returns null when the type carries no attribute of that kind. If several are applied, only
    /// the first one reflection reports is returned. When inherit is true, attributes declared on
    /// base types count as well.
    /// </summary>
    internal static TAttribute GetAttribute<TAttribute>(this Type type, bool inherit) where TAttribute : System.Attribute => (type.GetCustomAttributes (typeof (TAttribute), inherit).FirstOrDefault () as TAttribute);
  }
}
namespace A { internal sealed class MethodProxy01 {
    internal static readonly MethodProxy01 Instance;
  } }
namespace A { internal sealed class MethodProxy02 {
    internal static readonly MethodProxy02 Instance;
  } }
namespace A { internal sealed class MethodProxy03 {
    internal static readonly MethodProxy03 Instance;
  } }
namespace A { internal sealed class MethodProxy04 {
    internal static readonly MethodProxy04 Instance;
  } }
namespace A { internal sealed class MethodProxy05 {
    internal static readonly MethodProxy05 Instance;
  } }
namespace A { internal sealed class MethodProxy06 {
    internal static readonly MethodProxy06 Instance;
  } }
namespace A { internal sealed class MethodProxy07 {
    internal static readonly MethodProxy07 Instance;
  } }
namespace A { internal sealed class MethodProxy08 {
    internal static readonly MethodProxy08 Instance;
  } }
namespace A { internal sealed class MethodProxy09 {
    internal static readonly MethodProxy09 Instance;
  } }
namespace A { internal sealed class MethodProxy10 {
    internal static readonly MethodProxy10 Instance;
  } }
namespace A {
  public enum CHB {
    D = 0,
    I = 1,
  }
}
namespace A { internal sealed class MethodProxy11 {
    internal static readonly MethodProxy11 Instance;
  } }
namespace A { internal sealed class MethodProxy12 {
    internal static readonly MethodProxy12 Instance;
  } }
namespace A { internal sealed class MethodProxy13 {
    internal static readonly MethodProxy13 Instance;
  } }
namespace A { internal sealed class MethodProxy14 {
    internal static readonly MethodProxy14 Instance;
  } }
namespace A { internal sealed class MethodProxy15 {
    internal static readonly MethodProxy15 Instance;
  } }
namespace A { internal sealed class MethodProxy16 {
    internal static readonly MethodProxy16 Instance;
  } }
namespace A { internal sealed class MethodProxy17 {
    internal static readonly MethodProxy17 Instance;
  } }
namespace A { internal sealed class MethodProxy18 {
    internal static readonly MethodProxy18 Instance;
  } }
namespace A { internal sealed class MethodProxy19 {
    internal static readonly MethodProxy19 Instance;
  } }
namespace A { internal sealed class MethodProxy20 {
    internal static readonly MethodProxy20 Instance;
  } }
namespace A {
  internal enum TriState {
    First = 0,
    Second = 1,
    Third = 2,
  }
}
namespace A { internal sealed class MethodProxy21 {
    internal static readonly MethodProxy21 Instance;
  } }
namespace A { internal sealed class MethodProxy22 {
    internal static readonly MethodProxy22 Instance;
  } }
namespace A { internal sealed class MethodProxy23 {
    internal static readonly MethodProxy23 Instance;
  } }
namespace A { internal sealed class MethodProxy24 {
    internal static readonly MethodProxy24 Instance;
  } }
namespace A { internal sealed class MethodProxy25 {
    internal static readonly MethodProxy25 Instance;
  } }
namespace A { internal sealed class MethodProxy26 {
    internal static readonly MethodProxy26 Instance;
  } }
namespace A { internal sealed class MethodProxy27 {
    internal static readonly MethodProxy27 Instance;
  } }
namespace A { internal sealed class MethodProxy28 {
    internal static readonly MethodProxy28 Instance;
  } }
namespace A { internal sealed class MethodProxy29 {
    internal static readonly MethodProxy29 Instance;
  } }
namespace A { internal sealed class MethodProxy30 {
    internal static readonly MethodProxy30 Instance;
  } }
namespace A {
  public enum GFB {
    D = 0,
    I = 1,
    J = 2,
  }
}
namespace A { internal sealed class MethodProxy31 {
    internal static readonly MethodProxy31 Instance;
  } }
namespace A { internal sealed class MethodProxy32 {
    internal static readonly MethodProxy32 Instance;
  } }
namespace A { internal sealed class MethodProxy33 {
    internal static readonly MethodProxy33 Instance;
  } }
namespace A { internal sealed class MethodProxy34 {
    internal static readonly MethodProxy34 Instance;
  } }
namespace A { internal sealed class MethodProxy35 {
    internal static readonly MethodProxy35 Instance;
  } }
namespace A { internal sealed class MethodProxy36 {
    internal static readonly MethodProxy36 Instance;
  } }
namespace A { internal sealed class MethodProxy37 {
    internal static readonly MethodProxy37 Instance;
  } }
namespace A { internal sealed class MethodProxy38 {
    internal static readonly MethodProxy38 Instance;
  } }
namespace A { internal sealed class LicenseFromCodeProxy {
    internal static readonly LicenseFromCodeProxy Instance;
    // The licence is read by the absent licensing library; none is made here.
    internal SFB Invoke(Quasalia.Licensing.Core.ILicenceFactory factory, string licenseCode, string validationKey) => null;
  } }
namespace A { internal sealed class MethodProxy39 {
    internal static readonly MethodProxy39 Instance;
  } }
namespace A { internal sealed class MethodProxy40 {
    internal static readonly MethodProxy40 Instance;
  } }
namespace A { internal sealed class MethodProxy41 {
    internal static readonly MethodProxy41 Instance;
  } }
namespace A { internal sealed class MethodProxy42 {
    internal static readonly MethodProxy42 Instance;
  } }
namespace A { internal sealed class MethodProxy43 {
    internal static readonly MethodProxy43 Instance;
  } }
namespace A { internal sealed class LicenseFromStorageProxy {
    internal static readonly LicenseFromStorageProxy Instance;
    // The licence is read by the absent licensing library; none is made here.
    internal SFB Invoke(Quasalia.Licensing.Core.ILicenceFactory factory, Quasalia.Licensing.Core.ILicenseStorageStrategy storageStrategy, string validationKey) => null;
  } }
namespace A { internal sealed class MethodProxy44 {
    internal static readonly MethodProxy44 Instance;
  } }
