/*
 * Base of the micropart controllers: the work item and state of the framework's controller, the resource data
 * manager the views read their texts and images from, the work item's message manager, and change notification (FirePropertyChanged with one or
 * several property names) for the views bound to it; Dispose lets a controller release what it holds.
 */
namespace Torderel.PeldeRel.AppComponents.Presentation.Microparts
{
    using System;
    using System.ComponentModel;
    using Torderel.Framework.Messages;
    using Torderel.Framework.PresentationModel;
    using Torderel.Framework.ResourceDataModel;
    using Torderel.Framework.ServiceModel;

    public abstract class MicropartBaseController : Controller, INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        [ServiceDependency]
        public IResourceDataManager ResourceDataManager { get; set; }

        public IMessageManager MessageManager => this.WorkItem?.Services.Get<IMessageManager>(true);

        public void FirePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void FirePropertyChanged(string[] propertyNames)
        {
            foreach (var propertyName in propertyNames)
            {
                this.FirePropertyChanged(propertyName);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
