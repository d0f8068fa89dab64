/*
 * Pins down how HasError and IsSet derive from GeneralError, ErrorCount and Attachments, and which
 * change notifications each setter raises. By these tests, HasError is true when GeneralError is
 * set or ErrorCount is 1, and false on a fresh model. IsSet is true in either of those cases or
 * when Attachments holds at least one element, and false when the collection is empty and no error
 * is flagged. The notification tests attach the EventHandler recorder, change one input, check
 * that the dependent names were raised and then detach the recorder.
 */
namespace Torderel.DocumentViewer.Model.Test
{
    using System.Collections.ObjectModel;
    using System.Linq;

    using Torderel.DocumentViewer.Model;

    using Microsoft.VisualStudio.TestTools.UnitTesting;

    /// <summary>
    /// The IsSetAndHasErrorTest type.
    /// </summary>
    [TestClass]
    public class IsSetAndHasErrorTest
    {
        /// <summary>
        /// The If_Not_GeneralError_And_ErrorCount_Zero__HasError_Is_False.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If_Not_GeneralError_And_ErrorCount_Zero__HasError_Is_False()
        {
            // preparation
            var attach = new AttachmentsModel();

            // verification
            Assert.IsFalse(attach.HasError);
        }

        /// <summary>
        /// The If_GeneralError__HasError_Is_True.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If_GeneralError__HasError_Is_True()
        {
            // preparation
            var attach = new AttachmentsModel { GeneralError = true };

            // verification
            Assert.IsTrue(attach.HasError);
        }

        /// <summary>
        /// The If_ErrorCount_Is_1__HasError_Is_True.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If_ErrorCount_Is_1__HasError_Is_True()
        {
            // preparation
            var attach = new AttachmentsModel { ErrorCount = 1 };

            // verification
            Assert.IsTrue(attach.HasError);
        }

        /// <summary>
        /// The If_Not_GeneralError_And_ErrorCount_Zero_And_No_Attachments__IsSet_Is_False.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If_Not_GeneralError_And_ErrorCount_Zero_And_No_Attachments__IsSet_Is_False()
        {
            // preparation
            var attach = new AttachmentsModel { Attachments = new ObservableCollection<AttachmentBase>() };

            // verification
            Assert.IsFalse(attach.IsSet);
        }

        /// <summary>
        /// The If_GeneralError__IsSet_Is_True.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If_GeneralError__IsSet_Is_True()
        {
            // preparation
            var attach = new AttachmentsModel { GeneralError = true };

            // verification
            Assert.IsTrue(attach.IsSet);
        }

        /// <summary>
        /// The If_ErrorCount_Is_1__IsSet_Is_True.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If_ErrorCount_Is_1__IsSet_Is_True()
        {
            // preparation
            var attach = new AttachmentsModel { ErrorCount = 1 };

            // verification
            Assert.IsTrue(attach.IsSet);
        }

        /// <summary>
        /// The If_Attachments_Are_Set__IsSet_Is_True.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If_Attachments_Are_Set__IsSet_Is_True()
        {
            // preparation
            var attach = new AttachmentsModel { Attachments = new ObservableCollection<AttachmentBase> { new AttachmentBase() } };

            // verification
            Assert.IsTrue(attach.IsSet);
        }

        /// <summary>
        /// The Setting_ErrorCount__Raises_HasError.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Setting_ErrorCount__Raises_HasError()
        {
            // preparation
            var attach = new AttachmentsModel();
            // The recorder is attached before the change; anything raised earlier would not be
            // seen.
            var eventHandler = new EventHandler();
            attach.PropertyChanged += eventHandler.Execute;

            // The new value is derived from the current one, so the assignment is a real change
            // whatever the default is. With a default of 0, for example, the setter receives 1.
            var errorCount = attach.ErrorCount;

            // execution
            attach.ErrorCount = errorCount + 1;

            // verification
            Assert.IsTrue(eventHandler.EventArgses.Any(args => args.PropertyName == nameof(attach.HasError)));
            // Runs only when the assertion passes; since both objects are local, a skipped detach
            // leaves nothing behind for other tests.
            attach.PropertyChanged -= eventHandler.Execute;
        }

        /// <summary>
        /// The Setting_ErrorCount__Raises_IsSet.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Setting_ErrorCount__Raises_IsSet()
        {
            // preparation
            var attach = new AttachmentsModel();
            var eventHandler = new EventHandler();
            attach.PropertyChanged += eventHandler.Execute;

            // Same change as the HasError test above, but here the check is that IsSet is raised
            // as well, because IsSet also depends on ErrorCount.
            var errorCount = attach.ErrorCount;

            // execution
            attach.ErrorCount = errorCount + 1;

            // verification
            Assert.IsTrue(eventHandler.EventArgses.Any(args => args.PropertyName == nameof(attach.IsSet)));
            attach.PropertyChanged -= eventHandler.Execute;
        }

        /// <summary>
        /// The Setting_GeneralError__Raises_IsSet.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Setting_GeneralError__Raises_IsSet()
        {
            // preparation
            var attach = new AttachmentsModel();
            // Moving GeneralError from its default to true is expected to notify both dependent
            // flags, IsSet here and HasError in the next test.
            var eventHandler = new EventHandler();
            attach.PropertyChanged += eventHandler.Execute;

            // execution
            attach.GeneralError = true;

            // verification
            Assert.IsTrue(eventHandler.EventArgses.Any(args => args.PropertyName == nameof(attach.IsSet)));
            attach.PropertyChanged -= eventHandler.Execute;
        }

        /// <summary>
        /// The Setting_GeneralError__Raises_HasError.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Setting_GeneralError__Raises_HasError()
        {
            // preparation
            var attach = new AttachmentsModel();
            // Same setup as the GeneralError test for IsSet, but this one checks the HasError
            // notification.
            var eventHandler = new EventHandler();
            attach.PropertyChanged += eventHandler.Execute;

            // execution
            attach.GeneralError = true;

            // verification
            Assert.IsTrue(eventHandler.EventArgses.Any(args => args.PropertyName == nameof(attach.HasError)));
            attach.PropertyChanged -= eventHandler.Execute;
        }

        /// <summary>
        /// The Setting_Attachments__Raises_IsSet.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Setting_Attachments__Raises_IsSet()
        {
            // preparation
            var attach = new AttachmentsModel();
            // An empty collection leaves IsSet false, yet IsSet is still expected to be raised, so
            // the notification must not depend on whether IsSet's value actually changed.
            var eventHandler = new EventHandler();
            attach.PropertyChanged += eventHandler.Execute;

            // execution
            attach.Attachments = new ObservableCollection<AttachmentBase>();

            // verification
            Assert.IsTrue(eventHandler.EventArgses.Any(args => args.PropertyName == nameof(attach.IsSet)));
            // Detaching after the check keeps the recorder from holding on to the model.
            attach.PropertyChanged -= eventHandler.Execute;
        }

        /// <summary>
        /// The Setting_Attachments__Raises_Attachments.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Setting_Attachments__Raises_Attachments()
        {
            // preparation
            var attach = new AttachmentsModel();
            // This one expects the collection property itself to be announced, which is separate
            // from the derived IsSet notification checked above.
            var eventHandler = new EventHandler();
            attach.PropertyChanged += eventHandler.Execute;

            // execution
            attach.Attachments = new ObservableCollection<AttachmentBase>();

            // verification
            Assert.IsTrue(eventHandler.EventArgses.Any(args => args.PropertyName == nameof(attach.Attachments)));
            // Each test uses its own model and recorder, so detaching here does not affect the
            // other tests.
            attach.PropertyChanged -= eventHandler.Execute;
        }
    }
}
