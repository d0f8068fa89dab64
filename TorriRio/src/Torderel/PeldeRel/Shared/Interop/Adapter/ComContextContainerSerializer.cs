/*
 * Converts a COM-supplied context container to XML and back by fetching the shared serializer
 * service on every call. Each method wraps its work in a recorder scope, notes a missing input or
 * service, and sets the scope's return value before the scope is disposed. Any failure leaves the
 * result null, so COM callers must test for null.
 */
using System;
using System.Runtime.InteropServices;

using Torderel.PeldeRel.Shared.Interfaces;
using Torderel.PeldeRel.Shared.Interfaces.Recorder;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;

namespace Torderel.PeldeRel.Shared.Interop.Adapter
{
    /// <summary>
    /// AutoDispatch exposes the public methods to late-bound COM clients through IDispatch, found
    /// by the fixed GUID or ProgId.
    /// </summary>
    [ComVisible (true)]
    [Guid ("EEEBC051-35D0-4134-ADC2-56ABD3A56295")]
    [ProgId ("Torderel.PeldeRel.DmsContextContainerSerializer")]
    [ClassInterface (ClassInterfaceType.AutoDispatch)]
    public class ComContextContainerSerializer : IComContextContainerSerializer
    {
        public string Serialize ([MarshalAs (UnmanagedType.IDispatch)] IComContextContainer container)
        {
            string resultingXML = null;
            // Only "OK" or "<null>" is traced for the input, so the container's contents never
            // reach the record.
            using (IRecorderScope scope = DmsRecorder.RecordScope (Reasons.Public, OpCodes.ContextContainerModule.Serialize, ((container != null) ? "OK" : "<null>")))
            {
                if (container != null)
                {
                    try
                    {
                        IContextContainerSerializer serializer = DmsServiceProvider.GetService<IContextContainerSerializer> ();
                        if (serializer != null)
                        {
                            resultingXML = serializer.Serialize (container);
                        }
                        else
                        {
                            scope.RecordInformation ("container-serializer-service is <null>!");
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is recorded but not rethrown, so a failing serializer
                        // returns null to COM.
                        DmsRecorder.RecordError (OpCodes.ContextContainerModule.Serialize, ex);
                    }
                }
                else
                {
                    scope.RecordInformation ("NO container given (<null>)");
                }

                // Set inside the using block so the return value is recorded before the scope
                // closes.
                scope.SetScopeReturnValue (resultingXML);
            }

            return resultingXML;
        }

        [return: MarshalAs (UnmanagedType.IDispatch)]
        public IComContextContainer Deserialize (string xmlRepresentation)
        {
            IComContextContainer resultingContainer = null;
            // Unlike Serialize, the whole XML input is passed to the recorder.
            using (IRecorderScope scope = DmsRecorder.RecordScope (Reasons.Public, OpCodes.ContextContainerModule.Deserialize, xmlRepresentation))
            {
                // Both null and "" return null without looking up the service.
                if (!string.IsNullOrEmpty (xmlRepresentation))
                {
                    try
                    {
                        IContextContainerSerializer serializer = DmsServiceProvider.GetService<IContextContainerSerializer> ();
                        if (serializer != null)
                        {
                            // ComContextContainer is named as the concrete type, so the result can
                            // be handed back through IDispatch.
                            resultingContainer = serializer.Deserialize<ComContextContainer> (xmlRepresentation);
                            scope.RecordInformation ("container DESERIALIZED!");
                        }
                        else
                        {
                            scope.RecordInformation ("container-serializer-service is <null>!");
                        }
                    }
                    catch (Exception ex)
                    {
                        DmsRecorder.RecordError (OpCodes.ContextContainerModule.Deserialize, ex);
                    }
                }
                else
                {
                    scope.RecordInformation ("NO container-XML given!");
                }

                // A null result is recorded as "<null>"; otherwise the container's ToString text
                // is recorded.
                scope.SetScopeReturnValue ((resultingContainer != null) ? resultingContainer.ToString () : "<null>");
            }

            return resultingContainer;
        }
    }
}
