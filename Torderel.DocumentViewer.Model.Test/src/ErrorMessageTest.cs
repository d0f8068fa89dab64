/*
 * Tests check the error text that AttachmentsModel derives from ErrorCount and GeneralError. It
 * should be null for zero, the singular text for one, the formatted plural text for two or more,
 * and the general text whenever GeneralError is set, whatever the count. Each test builds a fresh
 * model with an object initializer, so only the Random field is shared between tests. The last two
 * tests subscribe to PropertyChanged and check that changing either input also announces
 * ErrorMessage.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using System.Linq;
namespace Torderel.DocumentViewer.Model.Test
{
    [TestClass]
    public class ErrorMessageTest
    {
        /// <summary>
        /// Supplies the count for the greater-than-two test, so runs may use different values.
        /// </summary>
        private readonly Random _random = new Random();

        //Mit der Absage des zweiten Anhangs ist
        //die Fehlermeldung auf Singular zu ändern. Sie muss dann also lauten:
        //„Insgesamt ein Anhang konnte nicht extrahiert werden.“
        private const string SingelErrorMessage = "Insgesamt ein Anhang konnte nicht extrahiert werden.";

        //„Insgesamt {0} Anhänge konnten nicht extrahiert werden.“, z.B..
        private const string MultipleErrorsMessage = "Insgesamt {0} Anhänge konnten nicht extrahiert werden.";

        //"Fehler beim Extrahieren der Anhänge.",
        private const string GeneralErrorMessage = "Fehler beim Extrahieren der Anhänge";

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If_ErrorCount_Is_0__Null_Is_Returned_As_ErrorMessage()
        {
            var model = new AttachmentsModel
            {
                ErrorCount = 0
            };

            // Zero errors must give null, not an empty string.
            Assert.AreEqual(null, model.ErrorMessage);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If_ErrorCount_Is_1__SingleErrorMessage_Is_Returned()
        {
            var model = new AttachmentsModel
            {
                ErrorCount = 1
            };

            Assert.AreEqual(SingelErrorMessage, model.ErrorMessage);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If_ErrorCount_Is_2__MultipleErrorsMessage_Is_Returned()
        {
            var model = new AttachmentsModel
            {
                ErrorCount = 2
            };

            // The count is placed into the {0} slot, so a count of 2 must give "Insgesamt 2
            // Anhänge konnten nicht extrahiert werden."
            Assert.AreEqual(string.Format(MultipleErrorsMessage, 2), model.ErrorMessage);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If_ErrorCount_Is_Greater__2_MultipleErrorsMessage_Is_Returned()
        {
            // The upper bound of Next is exclusive, so the count ranges from 3 to 99.
            var errorCount = _random.Next(3, 100);

            var model = new AttachmentsModel
            {
                ErrorCount = errorCount
            };

            Assert.AreEqual(string.Format(MultipleErrorsMessage, errorCount), model.ErrorMessage);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If_GeneralError__GeneralErrorMessage_Is_Returned()
        {
            // The following models pair GeneralError with counts 0, 1 and 2 to show that the
            // general text overrides every count-based message.
            var model = new AttachmentsModel
            {
                GeneralError = true
            };

            Assert.AreEqual(GeneralErrorMessage, model.ErrorMessage);

            var model1 = new AttachmentsModel
            {
                GeneralError = true,
                ErrorCount = 0
            };

            Assert.AreEqual(GeneralErrorMessage, model1.ErrorMessage);

            var model2 = new AttachmentsModel
            {
                GeneralError = true,
                ErrorCount = 1
            };

            Assert.AreEqual(GeneralErrorMessage, model2.ErrorMessage);

            var model3 = new AttachmentsModel
            {
                GeneralError = true,
                ErrorCount = 2
            };

            Assert.AreEqual(GeneralErrorMessage, model3.ErrorMessage);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Setting_GeneraLError__Raises_ErrorMessage()
        {
            var model = new AttachmentsModel();
            var handler = new EventHandler();
            // Subscribing through the handler's Execute method lets the test search
            // handler.EventArgses for the notifications raised.
            model.PropertyChanged += handler.Execute;

            model.GeneralError = true;

            // Any only requires that ErrorMessage is among the raised names, so other property
            // notifications do not fail the test.
            Assert.IsTrue(handler.EventArgses.Any(args => args.PropertyName == nameof(AttachmentsModel.ErrorMessage)));

            // The handler is detached so the model holds no reference to it after the test.
            model.PropertyChanged -= handler.Execute;
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void Setting_ErrorCount__Raises_ErrorMessage()
        {
            var model = new AttachmentsModel();
            var handler = new EventHandler();
            model.PropertyChanged += handler.Execute;

            var errorCount = model.ErrorCount;
            // Adding one to the current value makes the new count differ from the old one,
            // whatever the default is.
            model.ErrorCount = errorCount + 1;

            Assert.IsTrue(handler.EventArgses.Any(args => args.PropertyName == nameof(AttachmentsModel.ErrorMessage)));

            model.PropertyChanged -= handler.Execute;
        }
    }
}
