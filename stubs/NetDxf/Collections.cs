// Stand-in for the DXF library's collections of a document's layers and entities.
using System.Collections.Generic;
using TalroNix.CustomUILibrary.netDxf.Entities;
using TalroNix.CustomUILibrary.netDxf.Tables;

namespace TalroNix.CustomUILibrary.netDxf.Collections
{
    public class LayerCollection
    {
        internal List<Layer> Items { get; } = new List<Layer>();

        /// <summary>
        /// Adds a duplicate name too; netDxf returns the existing layer instead.
        /// </summary>
        public Layer Add(Layer layer)
        {
            Items.Add(layer);
            return layer;
        }
    }

    public class EntityCollection
    {
        internal List<EntityObject> Items { get; } = new List<EntityObject>();

        public void Add(EntityObject entity) => Items.Add(entity);
    }
}
