using System;
using System.ComponentModel.Design;

namespace SolvoZa.Design
{
    /// <summary>
    /// Edits PageControl.Pages in the designer; new pages are created through the designer host.
    /// </summary>
    public class PageCollectionEditor : CollectionEditor
    {
        public PageCollectionEditor(Type type)
            : base(type)
        {
        }
    }
}
