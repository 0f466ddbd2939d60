namespace MIConvexHull
{
    /// <summary>
    /// Interface for vertex types.
    /// </summary>
    public interface IVertex
    {
        /// <summary>
        /// Gets the position of the vertex.
        /// </summary>
        double[] Position { get; }
    }
}
