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
        private static Visibility hLogoVisibility = Visibility.Visible;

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
            get { return hLogoVisibility; }
            private set { hLogoVisibility = value; }
        }

        /// <summary>
        /// Reads the OEM settings.
        /// </summary>
        private static void ReadOemSettings()
        {
            // Defaults are set first, so any caught failure below still leaves usable branding.
            SoftwareName = IT_480.Properties.Resources.SoftwareName;
            SplashImagePath = @"splashscreen/with-logo.png";
            HLogoVisibility = Visibility.Visible;
            try
            {
                // Read the embedded XML resource file.
                System.Windows.Resources.StreamResourceInfo sr = System.Windows.Application.GetContentStream(new Uri("/DataAcquisition;component/OEMSettings.xml", UriKind.Relative));
                if (sr != null)
                {
                    XDocument xd = XDocument.Load(sr.Stream);
                    if (xd != null)
                    {
                        // A missing element throws a NullReferenceException, which is caught.
                        // SoftwareName may already hold the new value at that point, while the
                        // splash path and logo stay at their defaults.
                        SoftwareName = xd.Root.Element("SoftwareName").Value; 
                        SplashImagePath = xd.Root.Element("SplashImagePath").Value;
                        // The corner logo is hidden only when the resource file loaded without
                        // error.
                        HLogoVisibility = Visibility.Collapsed;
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
    }
}
