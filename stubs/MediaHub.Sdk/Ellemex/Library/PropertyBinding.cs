// Stand-in for the host program's SDK (MediaHub.Sdk): follows one property of an object.
using System;
using System.ComponentModel;
using System.Reflection;

namespace Ellemex.Library
{
    public class PropertyChangedEventArgs<T> : EventArgs
    {
        public PropertyChangedEventArgs(T newValue)
        {
            this.NewValue = newValue;
        }

        public T NewValue { get; private set; }
    }

    /// <summary>
    /// Reads a named property of a source that implements INotifyPropertyChanged, and reports each
    /// change of it until disposed.
    /// </summary>
    public sealed class PropertyBinding<T> : IDisposable
    {
        private readonly INotifyPropertyChanged source;
        private readonly PropertyInfo property;

        public PropertyBinding(INotifyPropertyChanged source, string propertyName)
        {
            this.source = source;
            this.property = source.GetType().GetProperty(propertyName);
            this.source.PropertyChanged += this.Source_PropertyChanged;
        }

        public event EventHandler<PropertyChangedEventArgs<T>> ValueChanged;

        public T Value
        {
            get { return (T)this.property.GetValue(this.source); }
        }

        private void Source_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var handler = this.ValueChanged;
            if (handler != null && e.PropertyName == this.property.Name)
            {
                handler(this, new PropertyChangedEventArgs<T>(this.Value));
            }
        }

        public void Dispose()
        {
            this.source.PropertyChanged -= this.Source_PropertyChanged;
        }
    }
}
