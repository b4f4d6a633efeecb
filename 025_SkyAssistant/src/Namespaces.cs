// Namespaces that Views/Radio/Radio.xaml.cs imports; no type of the program or of the charting
// library stands in them.
namespace SkyAssistant.Utils { }

namespace SkyAssistant.Views.Drone { }

namespace SciChart.Charting.Modifiers { }
