// Namespaces that Views/Radio/Radio.xaml.cs imports; no type of the program stands in them.
namespace SkyAssistant.Utils { }

namespace SkyAssistant.Views.Drone { }
