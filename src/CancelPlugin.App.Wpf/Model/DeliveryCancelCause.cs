/*
 * Holds one delivery cancel cause: an id, a name, and two independent flags.
 */
using System;

namespace CancelPlugin.App.Wpf.Model
{
    public class DeliveryCancelCause
    {
        public Guid Id { get; set; }
        
        public string Name { get; set; }
        
        public bool IsVisible { get; set; }
        
        public bool IsVirtual { get; set; }
    }
}
