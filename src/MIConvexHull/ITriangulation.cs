using System.Collections.Generic;

namespace MIConvexHull
{
    /// <summary>
    /// Interface to a triangulation.
    /// </summary>
    public interface ITriangulation<TVertex, TCell>
        where TVertex : IVertex
        where TCell: TriangulationCell<TVertex, TCell>, new()
    {
        /// <summary>
        /// Gets the cells of the triangulation.
        /// </summary>
        IEnumerable<TCell> Cells { get; }
    }
}
