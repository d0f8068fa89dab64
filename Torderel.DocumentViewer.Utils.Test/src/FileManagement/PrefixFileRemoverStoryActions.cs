/*
 * Fluent Given/When/Then steps for PrefixFileRemover tests. Given methods configure the mocked
 * directory and file wrappers, When_Deleting_Files runs DeleteFiles with prefix "dde" against
 * them, and Then methods verify the calls made. Givens must run before the When step, since the
 * remover meets only the setups present when it calls the mocks. When returns nothing, so the Then
 * steps start a new chain.
 */
using System;
using System.Collections.Generic;

using Torderel.DocumentViewer.Utils.FileManagement;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
using Torderel.DocumentViewer.Utils.FileSystem;

using Microsoft.VisualStudio.TestTools.UnitTesting;

using Moq;

namespace Torderel.DocumentViewer.Utils.Test.FileManagement
{
    using System.Diagnostics.CodeAnalysis;

    public class PrefixFileRemoverStoryActions : StoryActionBase
    {
        private Mock<IDirectoryWrapper> _directoryWrapper;
        private Mock<IFileWrapper> _fileWrapperMock;

        public PrefixFileRemoverStoryActions()
        {
            _fileWrapperMock = new Mock<IFileWrapper>();

            _directoryWrapper = new Mock<IDirectoryWrapper>();
        }

        public PrefixFileRemoverStoryActions Given_The_Directory_Contains_The_Following_Files(IEnumerable<string> files)
        {
            // Both calls match any arguments; Then_Files_Where_Read_From_Directory later expects
            // each exactly once.
            _directoryWrapper.Setup(wrapper => wrapper.GetFiles(It.IsAny<string>(), It.IsAny<string>())).Returns(files);
            _directoryWrapper.Setup(wrapper => wrapper.Exists(It.IsAny<string>())).Returns(true);

            return this;
        }

        public PrefixFileRemoverStoryActions Given_The_Selection_Of_Files_Throws_An_Exception()
        {
            // Exists returns true, so the listing call is reached and throws.
            // Then_No_Exception_Was_Thrown then passes only if DeleteFiles kept that exception
            // from escaping.
            _directoryWrapper.Setup(wrapper => wrapper.Exists(It.IsAny<string>())).Returns(true);

            _directoryWrapper.Setup(wrapper => wrapper.GetFiles(It.IsAny<string>(), It.IsAny<string>()))
                .Throws(new Exception());

            return this;
        }

        public PrefixFileRemoverStoryActions Given_The_File_Can_Be_Removed_Correctly(string file)
        {
            // Only Exists is set up; MakeWritable and Delete do nothing on the mock, so removal
            // goes through.
            _fileWrapperMock.Setup(wrapper => wrapper.Exists(file)).Returns(true);

            return this;
        }

        public PrefixFileRemoverStoryActions Given_The_File_Cannot_Be_Removed_Correctly(string file)
        {
            _fileWrapperMock.Setup(wrapper => wrapper.Exists(file)).Returns(true);
            // MakeWritable throws here, covering a file that exists but whose removal fails.
            _fileWrapperMock.Setup(wrapper => wrapper.MakeWritable(file)).Throws(new Exception());

            return this;
        }

        public void When_Deleting_Files()
        {
            new PrefixFileRemover("dde", _fileWrapperMock.Object, _directoryWrapper.Object).DeleteFiles();
        }

        public PrefixFileRemoverStoryActions Then_Files_Where_Read_From_Directory()
        {
            _directoryWrapper.Verify(wrapper => wrapper.Exists(It.IsAny<string>()), Times.Once());
            _directoryWrapper.Verify(wrapper => wrapper.GetFiles(It.IsAny<string>(), It.IsAny<string>()), Times.Once());

            return this;
        }

        public PrefixFileRemoverStoryActions Then_File_Was_Removed_Correctly(string file)
        {
            // Each call is checked to happen exactly once; Verify does not check their order.
            _fileWrapperMock.Verify(wrapper => wrapper.Exists(file), Times.Once());
            _fileWrapperMock.Verify(wrapper => wrapper.MakeWritable(file), Times.Once());
            _fileWrapperMock.Verify(wrapper => wrapper.Delete(file), Times.Once());

            return this;
        }

        /// <summary>
        /// Performs no check itself: reaching this step means the When step returned without
        /// throwing.
        /// </summary>
        public PrefixFileRemoverStoryActions Then_No_Exception_Was_Thrown()
        {
            return this;
        }
    }
}
