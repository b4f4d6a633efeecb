/*
 * Prism event that passes a bool admin state between modules.
 */
using Prism.Events;

namespace Athena.Common.Events
{
    public class AdminEvent:PubSubEvent<bool>
    {
    }
}
