/*
 * Code-behind for the scope view: every ScopeView instance binds to one static ScopeModel, so all
 * copies show the same plot and share its state. Buttons slide the right-hand menu in or out
 * through storyboards and push the edited window size and y limits into the model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using OxyPlot;
using System.IO.Ports;
using OxyPlot.Series;
using OxyPlot.Axes;
using OxyPlot.Annotations;
using Prism.Modularity;
using Microsoft.Practices.Unity;

namespace ScopeModule.Views
{
	/// <summary>
	/// Interaction logic for ScopeView.xaml
	/// </summary>
	public partial class ScopeView : UserControl
	{
		public static ScopeModel scopeModel = new ScopeModel();
		public ScopeView()
		{
			InitializeComponent();
			DataContext = scopeModel;
		}
		public void UpdateRectangle()
		{
			CH0Legend.InvalidateArrange();
		}

		private void btnRightMenuHide_Click(object sender, RoutedEventArgs e)
		{
			ShowHideMenu("sbHideRightMenu", btnRightMenuHide, btnRightMenuShow, pnlRightMenu);
		}

		private void btnRightMenuShow_Click(object sender, RoutedEventArgs e)
		{
			ShowHideMenu("sbShowRightMenu", btnRightMenuHide, btnRightMenuShow, pnlRightMenu);
		}
		/// <summary>
		/// The storyboard key decides the outcome: a key containing "Show" reveals the hide button,
		/// and one containing "Hide" reveals the show button; the resource must exist and be a
		/// Storyboard.
		/// </summary>
		private void ShowHideMenu(string Storyboard, Button btnHide, Button btnShow, StackPanel pnl)
		{
			(this.Resources[Storyboard] as System.Windows.Media.Animation.Storyboard).Begin(pnl);
			if (Storyboard.Contains("Show"))
			{
				btnHide.Visibility = Visibility.Visible;
				btnShow.Visibility = Visibility.Hidden;
			}
			else if (Storyboard.Contains("Hide"))
			{
				btnHide.Visibility = Visibility.Hidden;
				btnShow.Visibility = Visibility.Visible;
			}
		}

		private void ApplyPoints_Click(object sender, RoutedEventArgs e)
		{
			scopeModel.UpdateAmountofPoints();
		}

		private void ApplyMaxMin_Click(object sender, RoutedEventArgs e)
		{
			scopeModel.UpdateMaxMin();
		}
	}
}
