/*
 * Supplies trace codes for composite folder, register and area operations, including the parent,
 * children and emptiness checks. Each code is built once by Create when the type initializes.
 * Numbers are grouped in blocks: folders from 1, registers from 10 and areas from 20.
 */
namespace Torderel.PeldeRel.Shared.Base.Data.OpCodes
{
  using Torderel.Framework.Diagnostics.RealTimeTracing;

  public sealed class ArpDataModelCompositeServicesModule : SharedLayerDataComponent
  {
    private const SharedLayerDataComponent.Module MODULE = SharedLayerDataComponent.Module.ArpDataModelCompositeServices;

    public static readonly OPCode FolderInsert = Create(1);
    public static readonly OPCode GuardFolderParent = Create(2);
    public static readonly OPCode FolderUpdate = Create(3);
    public static readonly OPCode FolderDelete = Create(4);
    public static readonly OPCode GuardFolderChildren = Create(5);
    public static readonly OPCode IsFolderEmpty = Create(6);

    /// <summary>
    /// Numbers 7 to 9 are unassigned. A new code must take a number no other field here uses, or
    /// traces cannot tell the two operations apart.
    /// </summary>
    public static readonly OPCode RegisterInsert = Create(10);
    public static readonly OPCode GuardRegisterParent = Create(11);
    public static readonly OPCode RegisterUpdate = Create(12);

    /// <summary>
    /// Numbers 13 to 19 are unassigned, and the area block starts at 20.
    /// </summary>
    public static readonly OPCode AreaDelete = Create(20);
    public static readonly OPCode GuardAreaChildren = Create(21);
    public static readonly OPCode IsAreaEmpty = Create(22);

    private static OPCode Create(int code, OPCodeTags tags = OPCodeTags.Default)
    {
      return new OPCode(OPDomain.DMS_APPLICATION, (int)APPLICATION, (int)COMPONENT, (int)MODULE, code, tags);
    }
  }
}
