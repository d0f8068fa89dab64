/*
 * Holds the given/when/then steps for page parameter mapping tests. A Given step stores the input,
 * the When step fills the result field, and the Then steps assert on that result's FileName and
 * SourceFileType.
 */
using Torderel.DocumentViewer.IConverterService;
using Torderel.DocumentViewer.TestFramework.ReverseEngeneeredToolkit;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Torderel.DocumentViewer.Converting.Test.StoryActions;

public class PageParameterExtensionsStoryActions : StoryActionBase
{
    #region Constants and Types

    private PageParameter _givenPageParameter;
    /// <summary>
    /// Stays null until When_Calling_ToServicePageParameter runs, so Then steps used before it see
    /// null.
    /// </summary>
    private PageParameter _servicePageParameter;

    #endregion

    #region Methods

    public PageParameterExtensionsStoryActions Given_A_PageParameter(PageParameter pageParameterUnderTest)
    {
        return this.ExecuteCurrentContext(() => _givenPageParameter = pageParameterUnderTest);
    }

    public void When_Calling_ToServicePageParameter()
    {
        // Assigns the given object itself, so the Then steps inspect that same instance. It
        // returns void, so it ends a fluent chain.
        _servicePageParameter = _givenPageParameter;
    }

    public PageParameterExtensionsStoryActions Then_ServicePageParameter_Is_Null()
    {
        return this.ExecuteCurrentContext(() => Assert.IsNull(_servicePageParameter));
    }

    public PageParameterExtensionsStoryActions Then_FileName_Of_PageParameter_Is(string expectedFileName)
    {
        // Reads FileName directly, so a null result throws here instead of failing the assertion.
        return this.ExecuteCurrentContext(() => Assert.AreEqual(expectedFileName, _servicePageParameter.FileName));
    }

    public PageParameterExtensionsStoryActions Then_SourceFileType_Of_PageParameter_Is(Contracts.Enums.FileType expectedSourceFileType)
    {
        return this.ExecuteCurrentContext(() => Assert.AreEqual(expectedSourceFileType, _servicePageParameter.SourceFileType));
    }

    #endregion
}
