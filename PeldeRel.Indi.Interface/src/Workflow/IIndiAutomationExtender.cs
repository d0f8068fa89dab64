/*
 * The tray automation extender of the individual import ("Indi", plug-in PeldeRel.Indi.AutomationExtender): the PEA
 * extenders (101) hand imported tray documents on to it as to any tray automation extender.
 */
using PeldeRel.Dokumentekorb.Public;

namespace PeldeRel.Indi.Interface.Workflow
{
    public interface IIndiAutomationExtender : IAutomationExtender
    {
    }
}
