/*
 * Code-behind for a control whose every instance binds to the module's single static view model.
 */
using System.Windows.Controls;

namespace EventsModule.Views
{
    public partial class EventsView : UserControl
    {
        public EventsView()
        {
            InitializeComponent();
            this.DataContext = EventsModule.eventsViewModel;
        }
    }
}
