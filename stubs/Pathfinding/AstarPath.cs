// Stand-in for the A* Pathfinding Project (older API): AstarPath with its active instance, AstarData holding the
// cached graph file, and nearest-node queries. No graph is built from the file (A*'s own serialized format),
// so the stand-in's graph is the open plane: the nearest node to a point is a walkable node at that point,
// at A*'s integer (millimetre) precision.
using UnityEngine;
using Pathfinding;

public class AstarPath : MonoBehaviour
{
    public static AstarPath active;

    public AstarData astarData = new AstarData();

    private void Awake()
    {
        active = this;
    }

    private void OnDestroy()
    {
        if (active == this) active = null;
    }

    public NNInfo GetNearest(Vector3 position, NNConstraint constraint)
    {
        return new NNInfo(new GraphNode(new Int3(position), true));
    }
}

namespace Pathfinding
{
    public class AstarData
    {
        // The graph file read at startup.
        public TextAsset file_cachedStartup;
    }

    public class GraphNode
    {
        internal GraphNode(Int3 position, bool walkable)
        {
            this.position = position;
            Walkable = walkable;
        }

        public Int3 position;

        public bool Walkable { get; private set; }
    }

    public struct NNInfo
    {
        public GraphNode node;

        internal NNInfo(GraphNode node)
        {
            this.node = node;
        }
    }

    public class NNConstraint
    {
        // Limit the search to the graph's maximum nearest-node distance.
        public bool constrainDistance = true;
    }

    public class PathNNConstraint : NNConstraint
    {
        // A fresh constraint each time, so a caller's changes stay its own.
        public static PathNNConstraint Default
        {
            get { return new PathNNConstraint(); }
        }
    }

    // A* stores positions as integers at 1/1000 of a world unit.
    public struct Int3
    {
        private const float Precision = 1000f;

        private int x;
        private int y;
        private int z;

        internal Int3(Vector3 position)
        {
            x = Mathf.RoundToInt(position.x * Precision);
            y = Mathf.RoundToInt(position.y * Precision);
            z = Mathf.RoundToInt(position.z * Precision);
        }

        public static implicit operator Vector3(Int3 ob)
        {
            return new Vector3(ob.x / Precision, ob.y / Precision, ob.z / Precision);
        }
    }
}
