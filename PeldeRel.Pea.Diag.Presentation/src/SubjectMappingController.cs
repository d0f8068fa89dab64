/*
 * The subject mapping page's controller (written from its work item; the original is not in the repository): holds
 * the document types' subject mapping, the subjects and the outcome of the last action as shared state, announces
 * each change through PropertyChanged and hands the page's actions to the work item.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Torderel.Framework.EventModel;
using PeldeRel.Pea.Diag.Workflow;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.StateModel;

namespace PeldeRel.Pea.Diag.Presentation
{
  public sealed class SubjectMappingController : Controller, INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    private IDictionary<string, string> subjectMappings;
    [State(SubjectMappingWorkItem.SubjectMappings)]
    public IDictionary<string, string> SubjectMappings
    {
      get { return this.subjectMappings; }
      set { this.subjectMappings = value; this.Changed("SubjectMappings"); }
    }

    private IDictionary<string, string> subjectEntries;
    [State(SubjectMappingWorkItem.SubjectEntries)]
    public IDictionary<string, string> SubjectEntries
    {
      get { return this.subjectEntries; }
      set { this.subjectEntries = value; this.Changed("SubjectEntries"); }
    }

    private string subjectMappingMessage;
    [State(SubjectMappingWorkItem.SubjectMappingMessage)]
    public string SubjectMappingMessage
    {
      get { return this.subjectMappingMessage; }
      set { this.subjectMappingMessage = value; this.Changed("SubjectMappingMessage"); }
    }

    private ISubjectMappingWorkItem MappingWorkItem => this.WorkItem.Services.Get<ISubjectMappingWorkItem>(true);

    [StateChanged(SubjectMappingWorkItem.SubjectMappings, ThreadOption.UserInterface)]
    public void OnSubjectMappingsChanged(object sender, StateChangedEventArgs e)
    {
      if (e != null)
        this.SubjectMappings = e.NewValue as IDictionary<string, string>;
    }

    [StateChanged(SubjectMappingWorkItem.SubjectEntries, ThreadOption.UserInterface)]
    public void OnSubjectEntriesChanged(object sender, StateChangedEventArgs e)
    {
      if (e != null)
        this.SubjectEntries = e.NewValue as IDictionary<string, string>;
    }

    [StateChanged(SubjectMappingWorkItem.SubjectMappingMessage, ThreadOption.UserInterface)]
    public void OnSubjectMappingMessageChanged(object sender, StateChangedEventArgs e)
    {
      if (e != null)
        this.SubjectMappingMessage = e.NewValue as string;
    }

    /// <summary>Sets the subject of a document type and writes it.</summary>
    public void MappingChanged(string docType, string subjectId)
    {
      this.SubjectMappings[docType] = subjectId ?? string.Empty;
      this.MappingWorkItem.HandleChangedMappings(new[] { docType });
    }

    public void ResetMappings() => this.MappingWorkItem.ResetMappings();

    public void TryAutoMapping() => this.MappingWorkItem.TryAutoMapping();

    private void Changed(string propertyName) => this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
  }
}
