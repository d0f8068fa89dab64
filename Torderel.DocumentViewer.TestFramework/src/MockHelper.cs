/*
 * Wraps a Moq setup so a test can make one mocked member return a fixed value in a single call.
 */
using Moq;
using System.Linq.Expressions;

namespace Torderel.DocumentViewer.TestFramework
{
    public static class MockHelper
    {
        public static void SetMockedReturnValue<TMockType, TMockResult>(this Mock<TMockType> mockObject,
            Expression<System.Func<TMockType, TMockResult>> methodExpression,
            TMockResult returnValue) where TMockType : class
        {
            // Every later call that matches the expression gets this same value until another
            // setup replaces it.
            mockObject.Setup(methodExpression).Returns(returnValue);
        }
    }
}
