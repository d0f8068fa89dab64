/*
 * Checks the converter that turns a TabPlacement value into the entries of the tab-position
 * context menu. For every accepted input, the result must be an IEnumerable of
 * TabPlacementMenuData. Its headers must be exactly the enum's values except Hidden, in the order
 * Enum.GetValues returns them, and the entry whose header equals the input must be selected.
 * Inputs are also given as raw ints, including casts outside the named values. Null, a string and
 * ConvertBack are expected to throw.
 */
using Torderel.DocumentViewer.Contracts.Controls.Enums;
using Torderel.DocumentViewer.Controls.Converters;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Torderel.DocumentViewer.Controls.Test
{
    [TestClass]
    public class TabPlacementContextMenuConverterTest
    {
        /// <summary>
        /// Returns a new converter on every access, so tests never share one instance.
        /// </summary>
        private static TabPlacementContextMenuConverter GetConverter
        {
            get { return new TabPlacementContextMenuConverter(); }
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__value_is_Bottom__result_is_Left_and_Right()
        {
            var result = GetConverter.Convert(TabPlacement.Bottom, null, null, null);

            AssertResultIsAsExpected(TabPlacement.Bottom, result);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__value_is_Left__result_is_Bottom_and_Right()
        {
            var result = GetConverter.Convert(TabPlacement.Left, null, null, null);

            AssertResultIsAsExpected(TabPlacement.Left, result);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__value_is_Right__result_is_Left_and_Bottom()
        {
            var result = GetConverter.Convert(TabPlacement.Right, null, null, null);

            AssertResultIsAsExpected(TabPlacement.Right, result);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__value_is_Hidden__result_is_Left_and_Bottom_and_Right()
        {
            var result = GetConverter.Convert(TabPlacement.Hidden, null, null, null);

            AssertResultIsAsExpected(TabPlacement.Hidden, result);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__value_is_1__result_is_Left_and_Bottom()
        {
            // The boxed int 1 is expected to be read as TabPlacement.Right, so the Right entry
            // must be the selected one.
            var result = GetConverter.Convert(1, null, null, null);

            AssertResultIsAsExpected(TabPlacement.Right, result);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__value_is_4__result_is_Left_and_Bottom()
        {
            var result = GetConverter.Convert(4, null, null, null);

            AssertResultIsAsExpected((TabPlacement)4, result);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        public void If__value_is_minus_1__result_is_Left_and_Bottom()
        {
            var result = GetConverter.Convert(-1, null, null, null);

            AssertResultIsAsExpected((TabPlacement)(-1), result);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        [ExpectedException(typeof(NullReferenceException))]
        public void If__value_is_Null__NullReferenceException_is_thrown()
        {
            GetConverter.Convert(null, null, null, null);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        [ExpectedException(typeof(InvalidCastException))]
        public void If__value_is_String__InvalidCastException_is_thrown()
        {
            // A string cannot be cast to the enum, so InvalidCastException is expected rather than
            // an empty menu.
            GetConverter.Convert("tesdf", null, null, null);
        }

        [TestMethod]
        [TestCategory("GatedCheckin")]
        [ExpectedException(typeof(NotImplementedException))]
        public void When__ConvertBack_is_called__NotImplementedException_is_thrown()
        {
            GetConverter.ConvertBack(null, null, null, null);
        }

        private static void AssertResultIsAsExpected(TabPlacement tabPlacement, object result)
        {
            // Fails with a clear message if the converter returned some other type, before the
            // cast on the next line would throw.
            Assert.IsInstanceOfType(result, typeof(IEnumerable<TabPlacementMenuData>));

            AssertResultIsAsExpected(tabPlacement, ((IEnumerable<TabPlacementMenuData>)result).ToList());
        }

        private static void AssertResultIsAsExpected(TabPlacement tabPlacement, List<TabPlacementMenuData> result)
        {
            AssertTabPlacementsAreEqual(result);

            // The condition reduces to IsSelected or Header != tabPlacement, so it only forces the
            // entry matching tabPlacement to be selected, and other entries may be either.
            // Example: for Left, Left selected with Bottom unselected passes, but Left unselected
            // fails. For Hidden no header ever matches, so only the header list is checked.
            Assert.IsTrue(result.TrueForAll(
                data => (data.Header != tabPlacement && !data.IsSelected) || data.IsSelected));
        }

        private static void AssertTabPlacementsAreEqual(IEnumerable<TabPlacementMenuData> result)
        {
            List<TabPlacement> resultPlacements = result.Select(data => data.Header).ToList();

            // CollectionAssert.AreEqual compares element by element in order, so the converter
            // must list its entries in the same order as Enum.GetValues, with Hidden left out.
            CollectionAssert.AreEqual(
                Enum.GetValues(typeof(TabPlacement)).Cast<TabPlacement>().Where(placement => placement != TabPlacement.Hidden).ToList(),
                resultPlacements);
        }
    }

}
