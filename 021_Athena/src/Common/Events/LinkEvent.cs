/*
 * Prism event carrying link state; ModbusFactory publishes it each heartbeat.
 */
using Prism.Events;

namespace Athena.Common.Events
{
    public class LinkEvent:PubSubEvent<bool>
    {
    }
}
