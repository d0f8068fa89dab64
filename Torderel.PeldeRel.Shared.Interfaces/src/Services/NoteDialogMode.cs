/*
 * How the note dialog stamps the note (the legacy short mode of TorriRio.CNotiz.Init, as its documentation gives it).
 */
namespace Torderel.PeldeRel.Shared.Interfaces
{
    public enum NoteDialogMode : short
    {
        /// <summary>0: the stamp stays on the document.</summary>
        StampPermanently = 0,

        /// <summary>1: stamp on only; the text block is detached from the document.</summary>
        StampOnDetached = 1,

        /// <summary>2: stamp off only, the text block as one block.</summary>
        StampOffAsBlock = 2,

        /// <summary>3: stamp off only, the text block line by line.</summary>
        StampOffByLine = 3,

        /// <summary>The note dialog of the application components (another version's modes): the note only shown.</summary>
        ReadOnly = 4,

        /// <summary>The note dialog of the application components: the note may be changed.</summary>
        CanModify = 5
    }
}
