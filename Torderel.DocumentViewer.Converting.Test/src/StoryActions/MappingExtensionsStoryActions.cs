/*
 * Holds the state for the mapping extension tests. The given steps store the source object and a
 * wrapped mapping function. The when step calls GetMappedInstanceOrNull and stores the result. The
 * then steps assert on the result and on a flag that the wrapper sets whenever the mapping
 * function runs. State lives in instance fields, so each test needs its own instance.
 */
using System;

using Torderel.DocumentViewer.Converting.Extensions;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;

using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Converting.Test.StoryActions
{
    public class MappingExtensionsStoryActions : StoryActionBase
    {
        private object _givenObject;
        private object _resultedInstance;
        /// <summary>
        /// False until the wrapped function runs, so it stays false when the extension skips the
        /// mapping.
        /// </summary>
        private bool _createActionWasCalled;
        private Func<object, string> _givenMappingFunction;

        public MappingExtensionsStoryActions Given_An_Object(object givenObject)
        {
            return this.ExecuteCurrentContext(() => { _givenObject = givenObject; });
        }

        public MappingExtensionsStoryActions Given_A_Mapping_Action(
            Func<object, string> givenMappingAction)
        {
            return this.ExecuteCurrentContext(() =>
                {
                    // A null function is kept null instead of being wrapped; a wrapper would make
                    // it non-null and hide the null-function case from the extension.
                    _givenMappingFunction = givenMappingAction == null
                                                ? (Func<object, string>)null
                                                : (source =>
                                                    {
                                                        // The flag is set before the given function runs, so
                                                        // it records the call even if that function throws.
                                                        _createActionWasCalled = true;
                                                        return givenMappingAction(source);
                                                    });
                });
        }

        /// <summary>
        /// Returns void, unlike the given and then steps, so it ends a chain; tests call it through
        /// Actions on its own line.
        /// </summary>
        public void When_Calling_GetInstanceOrNull()
        {
            // This is an extension method call, so a null _givenObject reaches the method and does
            // not throw here.
            _resultedInstance = _givenObject.GetMappedInstanceOrNull(_givenMappingFunction);
        }

        public MappingExtensionsStoryActions Then_Resulted_Instance_Is<TExpectedInstance>()
        {
            return this.ExecuteCurrentContext(() =>
                {
                    Assert.IsTrue(_resultedInstance is TExpectedInstance);
                });
        }

        public MappingExtensionsStoryActions Then_Null_Is_Resulted()
        {
            return this.ExecuteCurrentContext(() => { Assert.IsNull(_resultedInstance); });
        }

        public MappingExtensionsStoryActions Then_CreateAction_Was_Called(bool expectedCallState)
        {
            return this.ExecuteCurrentContext(() =>
                {
                    Assert.AreEqual(expectedCallState, _createActionWasCalled);
                });
        }
    }
}
