using Selriren;
using CsControl = System.Windows.Forms.Control;

namespace TorreVio
{
    // Window stream interface.
    public interface IStreamWindow : IStream
    {
        //! <summary> Assign management of decompressed image delivery to a windows forms user control.</summary>
        CsControl StreamControl { set; }

        //! <summary> Configure visible and hidden overlays. </summary>
        Overlay Overlays { get; set; }
    }
}
