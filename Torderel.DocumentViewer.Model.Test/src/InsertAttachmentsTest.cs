/*
 * Checks that inserting into the attachments model puts the new element at the requested position
 * and that the first insertion into an empty model raises a change notification for IsSet. Each
 * test builds the model with an object initializer and, where events matter, subscribes the
 * EventHandler recorder to PropertyChanged before acting. Afterwards it looks for the expected
 * property name among the recorded arguments. The recorder is declared here and shared by the
 * other test classes in this namespace.
 */
namespace Torderel.DocumentViewer.Model.Test
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using Torderel.DocumentViewer.Model;

    using Microsoft.VisualStudio.TestTools.UnitTesting;

    /// <summary>
    /// The InsertAttachmentsTest type.
    /// </summary>
    [TestClass]
    public class InsertAttachmentsTest
    {
        /// <summary>
        /// The Insert_Element_At_Index.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Insert_Element_At_Index()
        {
            // The ObservableCollection constructor copies these items, so this local list keeps
            // the order from before the insertion and can serve as the reference for where each
            // original element should end up.
            var attachments = new List<AttachmentBase> { new AttachmentBase(), new AttachmentBase(), new AttachmentBase() };
            var attach = new AttachmentsModel
                             {
                                 Attachments = new System.Collections.ObjectModel.ObservableCollection<AttachmentBase>(
                                     attachments)
                             };

            // execute
            var newAttachment = new AttachmentBase();
            attach.InsertHeftungBase(1, newAttachment);

            // verify
            Assert.AreEqual(attachments[0], attach.Attachments.ToList()[0]);
            // Inserting at index 1 into [a0, a1, a2] should give [a0, new, a1, a2], so every
            // original element after the insertion point moves up by one.
            Assert.AreEqual(newAttachment, attach.Attachments.ToList()[1]);
            Assert.AreEqual(attachments[1], attach.Attachments.ToList()[2]);
            Assert.AreEqual(attachments[2], attach.Attachments.ToList()[3]);

            // Three originals plus one insertion gives 4, which shows that nothing was replaced or
            // added twice.
            Assert.AreEqual(4, attach.Attachments.Count);
        }

        /// <summary>
        /// The IsSet_Is_Raised__When_IsSet_Was_False_Before_Insertion.
        /// </summary>
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void IsSet_Is_Raised__When_IsSet_Was_False_Before_Insertion()
        {
            // The collection starts empty, so IsSet begins false and the insertion has to flip it.
            var attachments = new List<AttachmentBase>();
            var attach = new AttachmentsModel
                             {
                                 Attachments = new System.Collections.ObjectModel.ObservableCollection<AttachmentBase>(
                                     attachments)
                             };

            // execute
            var newAttachment = new AttachmentBase();
            // Subscribe before inserting, because notifications raised during the call are only
            // captured by a handler that is already attached.
            var eventHandler = new EventHandler();
            attach.PropertyChanged += eventHandler.Execute;
            attach.InsertHeftungBase(0, newAttachment);

            // verify
            Assert.IsTrue(eventHandler.EventArgses.Any(args => args.PropertyName == nameof(AttachmentsModel.IsSet)));
        }
    }

    /// <summary>
    /// Records every PropertyChanged argument in the order it is raised; tests only search the list
    /// by property name, so order and duplicates do not affect them.
    /// </summary>
    internal class EventHandler
    {
        public EventHandler()
        {
            this.EventArgses = new List<PropertyChangedEventArgs>();
        }

        /// <summary>
        /// The private setter keeps callers from swapping the list, but they can still clear it or
        /// add to it.
        /// </summary>
        public IList<PropertyChangedEventArgs> EventArgses { get; private set; }

        public void Execute(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            this.EventArgses.Add(propertyChangedEventArgs);
        }
    }
}
