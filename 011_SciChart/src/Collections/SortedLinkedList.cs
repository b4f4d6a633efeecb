namespace Collections {
    // Doubly linked list kept in the order given by a precedence function.
    // A sentinel node closes the list into a ring.
    internal class SortedLinkedList<T> where T: class {
        // Precedence function used for ordering.
        private Precedence precedes;
        // Sentinel node.
        private Node sentinel;

        public SortedLinkedList(Precedence precedes) {
            this.precedes = precedes;
            sentinel = new Node {
                value = null
            };
            // Self-links make an empty list a one-node ring, so no null checks are needed.
            sentinel.next = sentinel.previous = sentinel;
        }

        // Adds a value, searching from the sentinel.
        public Node Add(T value) {
            return Insert(sentinel, value);
        }

        // Walks forward from the given node and inserts the value before the
        // first node that precedes it, or before the sentinel.
        public Node Insert(Node node, T value) {
            while (true) {
                node = node.next;
                // A null value marks the sentinel, so stored values must be non-null or the walk
                // stops early and order breaks.
                if (node.value == null) break;
                // Stops at the first node where precedes(existing, new) holds, so equal-ranked
                // values go after earlier ones only if precedes is false for them.
                if (this.precedes(node.value, value)) break;
            }
            Node created = new Node {
                value = value
            };
            // Order matters: node.previous is read before being overwritten on the last line.
            created.previous = node.previous;
            node.previous.next = created;
            created.next = node;
            node.previous = created;
            return created;
        }

        // Walks backward from the sentinel and returns the first node that the
        // value precedes, or the sentinel.
        public Node FindFromTail(T value) {
            Node current = sentinel;
            while (true) {
                current = current.previous;
                if (current.value == null) break;
                // Argument order is reversed from Insert: here the new value is tested as lhs.
                if (this.precedes(value, current.value)) break;
            }
            return current;
        }

        // Returns the last node of the list. O(1)
        public Node Last() {
            // On an empty list this returns the sentinel, whose Value is null.
            return sentinel.previous;
        }

        // Unlinks the node from the list.
        public void Remove(Node node) {
            // The node keeps its own links, so removing it twice or removing the sentinel corrupts
            // the ring.
            node.previous.next = node.next;
            node.next.previous = node.previous;
        }

        public class Node {
            // Stored value.
            internal T value;

            // Next node.
            internal Node next;

            // Previous node.
            internal Node previous;

            // Value.
            public T Value {
                get {
                    return value;
                }
            }

            // Next node.
            public Node Next {
                get {
                    return next;
                }
            }

            // Previous node.
            public Node Previous {
                get {
                    return previous;
                }
            }
        }

        // Precedence function used to order the list.
        public delegate bool Precedence(T lhs, T rhs);
    }
}
