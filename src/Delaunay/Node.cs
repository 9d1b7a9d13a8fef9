/*
 * Node with a parent link, treeSize, and one static shared pool.
 */
namespace Delaunay
{
    using System.Collections.Generic;

    public class Node
    {
        public static Stack<Node> pool = new Stack<Node>();

        public Node parent;
        public int treeSize;
    }
}
