/*
 * Tests the prefix file remover through story-style actions from a shared test base. Given steps
 * set up the directory contents and the outcome of each deletion, When runs the deletion, and Then
 * steps verify the calls. The tests cover deleting every listed file, going on after one deletion
 * fails, and swallowing a failure while the files are being listed.
 */
using System.Collections.Generic;
using Torderel.DocumentViewer.Utils.FileManagement;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
using Moq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using it = Moq.It;

namespace Torderel.DocumentViewer.Utils.Test.FileManagement
{
    [TestClass]
    public class PrefixFileRemoverTest : TestBase<PrefixFileRemoverStoryActions>
    {
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__Two_Files_Are_Two_Be_Deleted__Programm_Handles_Everything_Correct()
        {
            Actions
                .Given_The_Directory_Contains_The_Following_Files(new List<string> {"1", "2"})
                .Given_The_File_Can_Be_Removed_Correctly("1")
                .Given_The_File_Can_Be_Removed_Correctly("2");

            Actions.When_Deleting_Files();

            Actions
                .Then_Files_Where_Read_From_Directory()
                .Then_File_Was_Removed_Correctly("1")
                .Then_File_Was_Removed_Correctly("2");
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void
            If__Operation_On_First_File_Throws_Exception__Second_File_Is_Processed_Correctly()
        {
            // File 1 is set up to fail, so a successful removal of file 2 shows that one error
            // does not stop the remaining deletions.
            Actions
                .Given_The_Directory_Contains_The_Following_Files(new List<string> {"1", "2"})
                .Given_The_File_Cannot_Be_Removed_Correctly("1")
                .Given_The_File_Can_Be_Removed_Correctly("2");

            Actions.When_Deleting_Files();

            // File 1 is not checked, because its removal was set up to fail.
            Actions.Then_File_Was_Removed_Correctly("2");
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void
            If__Selection_Of_Files_Throws_Exception__No_Exception_Is_Returned()
        {
            // No directory contents are set up; only the listing failure matters here.
            Actions
                .Given_The_Selection_Of_Files_Throws_An_Exception();

            Actions.When_Deleting_Files();

            Actions.Then_No_Exception_Was_Thrown();
        }

    }
}
