/*
 * Checks that GetMappedInstanceOrNull runs the mapping function only when both the source object
 * and the function are non-null, and returns null in every other case. Each test sets up its
 * inputs through MappingExtensionsStoryActions, calls the extension once, and then asserts on the
 * result. The story actions wrap the mapping function so the tests can tell whether it was invoked
 * as well as what came back.
 */
using Torderel.DocumentViewer.Converting.Extensions;
using Torderel.DocumentViewer.Converting.Test.StoryActions;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Converting.Test
{
    [TestClass]
    public class MappingExtensionsTest : TestBase<MappingExtensionsStoryActions>
    {
        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Mapping_An_Instance_Of_A_SourceInstance___A_MappedInstance_Is_Returned_And_CreateAction_Was_Called()
        {
            // A string stored as object, so mapping with ToString yields a string and the type
            // check in the then step passes.
            object givenObject = "TestCase";

            Actions.Given_An_Object(givenObject)
                   .Given_A_Mapping_Action(s => s.ToString());

            Actions.When_Calling_GetInstanceOrNull();

            Actions.Then_Resulted_Instance_Is<string>()
                   .Then_CreateAction_Was_Called(true);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Mapping_An_Instance_Of_A_NullReferenced_Instance___A_NullReferenced_MappedInstance_Is_Returned_And_CreateAction_Was_Not_Called()
        {
            // With a null source the function must not run at all; if it did, s.ToString() would
            // throw a NullReferenceException instead of returning null.
            Actions.Given_An_Object(null)
                   .Given_A_Mapping_Action(s => s.ToString());

            Actions.When_Calling_GetInstanceOrNull();

            Actions.Then_Null_Is_Resulted()
                   .Then_CreateAction_Was_Called(false);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Mapping_An_Instance_Of_With_A_NullReferenced_MappingAction___A_NullReferenced_MappedInstance_Is_Returned_And_CreateAction_Was_Not_Called()
        {
            object givenObject = "TestCase";

            // A null function stays null in the story actions instead of being wrapped, so the
            // call flag can only remain false.
            Actions.Given_An_Object(givenObject)
                   .Given_A_Mapping_Action(null);

            Actions.When_Calling_GetInstanceOrNull();

            Actions.Then_Null_Is_Resulted()
                   .Then_CreateAction_Was_Called(false);
        }
    }
}
