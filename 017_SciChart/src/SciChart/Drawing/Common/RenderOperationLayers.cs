using System;
using System.Collections.Generic;

namespace SciChart.Drawing.Common
{
    /// <summary>
    /// Queues of drawing operations, one per RenderLayer. Flush runs the queues in the order the
    /// layers are declared, so axis bands are drawn under gridlines and gridlines under series.
    /// </summary>
    public class RenderOperationLayers
    {
        private readonly SortedDictionary<RenderLayer, Queue<Action>> _layers = new SortedDictionary<RenderLayer, Queue<Action>>();

        public Queue<Action> this[RenderLayer layer]
        {
            get
            {
                Queue<Action> queue;
                if (!_layers.TryGetValue(layer, out queue))
                {
                    queue = new Queue<Action>();
                    _layers.Add(layer, queue);
                }

                return queue;
            }
        }

        public void Flush()
        {
            foreach (Queue<Action> queue in _layers.Values)
            {
                while (queue.Count > 0)
                {
                    queue.Dequeue()();
                }
            }
        }
    }
}
