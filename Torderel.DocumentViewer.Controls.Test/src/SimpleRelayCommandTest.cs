/*
 * Checks that the command always reports it can execute, whatever parameter is passed, including
 * null. It also checks that the constructor rejects a null action with ArgumentNullException.
 */
using System;
using Torderel.DocumentViewer.Utils;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Controls.Test
{
    [TestClass]
    public class SimpleRelayCommandTest
    {
        [TestMethod, TestCategory("GatedCheckin")]
        public void If__CanExecute_is_called__true_is_returned()
        {
            var callcount = 0;
            var command = new SimpleRelayCommand(() => callcount++);

            // An arbitrary parameter, 198, still yields true.
            Assert.IsTrue(command.CanExecute(198));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        public void If__CanExecute_is_called_with_null__true_is_returned()
        {
            var callcount = 0;
            var command = new SimpleRelayCommand(() => callcount++);

            Assert.IsTrue(command.CanExecute(null));
        }

        [TestMethod, TestCategory("GatedCheckin")]
        [ExpectedException(typeof(ArgumentNullException))]
        public void If__created_with_null__ArgumentNullException_is_thrown()
        {
            // ReSharper disable once ObjectCreationAsStatement
            new SimpleRelayCommand(null);
        }
    }
}
