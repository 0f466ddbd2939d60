// Stand-in for MIConvexHull (not served here): the cell type that ITriangulation names, declared only.
namespace MIConvexHull
{
    public abstract class TriangulationCell<TVertex, TCell>
        where TVertex : IVertex
        where TCell : TriangulationCell<TVertex, TCell>
    {
    }
}
