/*
 * Checks that asking the process adapter factory for a process with an unusable path raises
 * FileNotFoundException. A relative name that does not exist, an empty string and null all go
 * through one shared helper, so all three must produce the same exception type.
 */
using System.IO;
using Torderel.DocumentViewer.Converting.Test.StoryActions;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Converting.Test
{
    [TestClass]
    public class ProcessAdapterFactoryTest : TestBase<ProcessAdapterFactoryStoryActions>
    {
        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Creating_A_Process_By_Invalid_Path___An_Exception_Occurs()
        {
            ExecuteCreatingInstanceByPathExceptionTest("invalidPath");
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Creating_A_Process_By_Empty_Invalid_Path___An_Exception_Occurs()
        {
            ExecuteCreatingInstanceByPathExceptionTest(string.Empty);
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If_Creating_A_Process_By_NullReferenced_Invalid_Path___An_Exception_Occurs()
        {
            // Null is expected to raise FileNotFoundException, not ArgumentNullException.
            ExecuteCreatingInstanceByPathExceptionTest(null);
        }

        /// <summary>
        /// This is a plain helper without a test attribute, so MSTest runs it only through the
        /// three tests above.
        /// </summary>
        private void ExecuteCreatingInstanceByPathExceptionTest(string processPath)
        {
            Actions.Given_A_Process_Path(processPath);

            Actions.When_Creating_Instance_By_Path();

            // The exception type must match exactly what the factory raises.
            Actions.Then_An_Exception_Occurs_Of_Type<FileNotFoundException>();
        }
    }
}
