/*
 * Checks the generic SimpleRelayCommand from Torderel.DocumentViewer.Utils. Execute must pass its
 * argument to the wrapped action exactly once, and CanExecute must return true when no predicate
 * is given. An argument that is not of the type parameter must throw InvalidCastException from
 * either method, and a null action must be rejected when the command is built. Each test builds
 * its own command, so no state is shared between tests.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Torderel.DocumentViewer.Utils;


namespace Torderel.DocumentViewer.Controls.Test
{
    [TestClass]
    public class TypedSimpleRelayCommandTest
    {
        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__Execute_is_called__action_is_executed_once()
        {
            int callCounter = 0;

            // The action asserts on its argument itself, so a wrong value fails the test inside
            // Execute, before the call count is checked.
            var given = new SimpleRelayCommand<string>(s => {
                callCounter++;
                Assert.AreEqual("test", s);
            });

            given.Execute("test");

            Assert.AreEqual(1, callCounter);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__CanExecute_is_called__true_is_returned()
        {
            int callCounter = 0;

            var result = new SimpleRelayCommand<int>(i => {
                callCounter++;
            }).CanExecute(198);

            Assert.IsTrue(result);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        [ExpectedException(typeof(InvalidCastException))]
        public void If__Execute_is_called_with_wrong_typed_argument__InvalidCastException_is_thrown()
        {
            int callCounter = 0;

            // The parameter is named i but is a string, so the int 198 is expected to fail the
            // cast before the action could run.
            new SimpleRelayCommand<string>(i => {
                callCounter++;
            }).Execute(198);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        [ExpectedException(typeof(InvalidCastException))]
        public void If__CanExecute_is_called_with_wrong_typed_argument__InvalidCastException_is_thrown()
        {
            int callCounter = 0;

            new SimpleRelayCommand<string>(i => {
                callCounter++;
            }).CanExecute(198);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        [ExpectedException(typeof(ArgumentNullException))]
        public void If__created_with_null__ArgumentNullException_is_thrown()
        {
            new SimpleRelayCommand<string>(null);
        }

    }
}
