namespace PeldeRel.Configuration.Interface.Waiting
{
    /// <summary>What a long-running data operation reports to and reads from its progress display: steps, text, and
    /// the user's cancel request and whether the cancel question has been answered.</summary>
    public interface IProgress
    {
        int Maximum { get; set; }

        string Text { get; set; }

        bool IsCanceled { get; set; }

        bool IsQuestionAnswered { get; set; }

        void PerformStep();
    }
}
