using System;
using System.IO;
using System.Windows;
using System.Windows.Markup;
using System.Xml;
using System.Xml.Linq;

namespace IT_480.Model
{
    /// <summary>
    /// Configuration file containing OEM brand information
    /// </summary>
    public static class OemSettingFile
    {
        private static string softwareName = string.Empty;
        private static string splashImagePath = string.Empty;
        // Kept as a bool and the XML opened in a method of its own, so that the name can be read
        // where WPF is absent (tests under Mono): there the resource cannot be opened and the
        // defaults stay.
        private static bool hLogoVisible = true;

        /// <summary>
        /// Gets or sets the string you want to display to the title bar
        /// </summary>
        public static string SoftwareName
        {
            get
            {
                // An empty value causes a re-read on every access, so a resource that yields an
                // empty name is read again each time.
                if (string.IsNullOrEmpty(softwareName))
                {
                    ReadOemSettings();
                }
                return softwareName;
            }
            private set { softwareName = value; }
        }

        /// <summary>
        /// Gets or sets the path of the image that will display a splash screen.
        /// </summary>
        public static string SplashImagePath
        {
            get
            {
                if (string.IsNullOrEmpty(splashImagePath))
                {
                    ReadOemSettings();
                }
                return splashImagePath;
            }
            private set { splashImagePath = value; }
        }

        /// <summary>
        /// Gets or sets the visibility of the image showing on the top right hand corner of the main window.
        /// </summary>
        public static Visibility HLogoVisibility
        {
            get { return hLogoVisible ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Reads the OEM settings.
        /// </summary>
        private static void ReadOemSettings()
        {
            // Defaults are set first, so any caught failure below still leaves usable branding.
            SoftwareName = IT_480.Properties.Resources.SoftwareName;
            SplashImagePath = @"splashscreen/with-logo.png";
            hLogoVisible = true;
            try
            {
                // Read the embedded XML resource file.
                Stream stream = OpenOemSettings();
                if (stream != null)
                {
                    XDocument xd = XDocument.Load(stream);
                    if (xd != null)
                    {
                        // A missing element throws a NullReferenceException, which is caught.
                        // SoftwareName may already hold the new value at that point, while the
                        // splash path and logo stay at their defaults.
                        SoftwareName = xd.Root.Element("SoftwareName").Value; 
                        SplashImagePath = xd.Root.Element("SplashImagePath").Value;
                        // The corner logo is hidden only when the resource file loaded without
                        // error.
                        hLogoVisible = false;
                    }
                }
            }
            catch (FileNotFoundException)
            {
            }
            catch (UriFormatException)
            {
            }
            catch (XmlException)
            {
            }
            catch (NullReferenceException)
            {
            }
        }

        /// <summary>
        /// Opens the embedded XML resource file, or gives null when there is none.
        /// </summary>
        private static Stream OpenOemSettings()
        {
            System.Windows.Resources.StreamResourceInfo sr = System.Windows.Application.GetContentStream(new Uri("/DataAcquisition;component/OEMSettings.xml", UriKind.Relative));
            return sr == null ? null : sr.Stream;
        }
    }
}
