// Stands in for Saperion's UBI annotation frame (a frame element of a document, see ArchiveStore): its attributes
// type, x, y, wx, wy, color, aspect, rotation, asIcon, acl, text, textColor, textFont, textSize, textAlignment,
// textBold, textItalic, textUnderline, creatorId, modifierId, creationDate, modifyDate, and a stamp element.
using System.Xml.Linq;

namespace Com.Saperion.UBI
{
  public class Frame
  {
    private readonly ArchiveStore _store;
    private readonly XElement _element;

    /// <summary>The buffer size the frame's data is read with.</summary>
    public int defaultBufferSize = 4096;

    internal Frame( ArchiveStore store, XElement element )
    {
      _store = store;
      _element = element;
    }

    private int Int( string name ) => (int?) _element.Attribute( name ) ?? 0;

    private bool Bool( string name ) => (bool?) _element.Attribute( name ) ?? false;

    private string Text( string name ) => (string) _element.Attribute( name ) ?? string.Empty;

    public int GetFrameType() => Int( "type" );

    public int GetX() => Int( "x" );

    public int GetY() => Int( "y" );

    public int GetWX() => Int( "wx" );

    public int GetWY() => Int( "wy" );

    public int GetColor() => Int( "color" );

    public int GetAspect() => Int( "aspect" );

    public int GetRotation() => Int( "rotation" );

    public bool GetAsIcon() => Bool( "asIcon" );

    public string GetACL() => Text( "acl" );

    public string GetText() => Text( "text" );

    public int GetTextColor() => Int( "textColor" );

    public string GetTextFont() => Text( "textFont" );

    public int GetTextSize() => Int( "textSize" );

    public int GetTextAlignment() => Int( "textAlignment" );

    public bool GetTextBold() => Bool( "textBold" );

    public bool GetTextItalic() => Bool( "textItalic" );

    public bool GetTextUnderline() => Bool( "textUnderline" );

    public int GetCreatorId() => Int( "creatorId" );

    public int GetModifierId() => Int( "modifierId" );

    public string GetCreationDate() => Text( "creationDate" );

    public string GetModifyDate() => Text( "modifyDate" );

    /// <summary>The frame's stamp, or null where it has none.</summary>
    public Stamp GetStamp()
    {
      XElement stamp = _element.Element( "stamp" );
      return stamp == null ? null : new Stamp( _store, stamp );
    }
  }
}
