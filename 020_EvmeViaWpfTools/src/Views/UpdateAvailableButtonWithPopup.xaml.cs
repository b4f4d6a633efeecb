/*
 * Code-behind for a user control whose button click handler opens the popup declared in its XAML.
 */
#nullable enable
using System.Windows;
using System.Windows.Controls;

namespace EvmeVia.WpfTools.Views
{
  /// <summary>
  /// Interaction logic for UpdateAvailableButtonWithPopup.xaml
  /// </summary>
  public partial class UpdateAvailableButtonWithPopup : UserControl
  {
    public UpdateAvailableButtonWithPopup()
    {
      InitializeComponent();
    }

    private void updateAvailableBtn_Click(object sender, RoutedEventArgs e)
    {
      // The handler only sets IsOpen to true and never toggles it, so clicking again while the
      // popup is open leaves it open.
      updatePopup.IsOpen = true;
    }
  }
}
