/*
 * Name of the listener recognition plug-in, under the same namespace as the validator plug-in
 * keys.
 */
using System;

namespace PeldeRel.Pea.Diag.Globals
{
    public static class ListenerPlugInKeys
    {
        public const String PeaListenerPE = "PeldeRel.Pea.RecognitionPlugIn.ListenerPE";
    }
}
