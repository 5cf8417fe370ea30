using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Reflection;
using System.Linq.Expressions;

namespace PrisaRo.IO
{
    /// <summary>
    /// The Base class for each Device
    /// 
    /// </summary>
    /// <remarks>
    /// An IO-Device can contain mulitply Messages. A Message is something send within an packet or frame or recieved from the device.
    /// </remarks>
    public abstract class Device:IDisposable
    {
        /// <param name="hasDictionary">Defines wheter finding of the Messages shouldbe handled or not</param>
        protected Device(bool hasDictionary = true, string domain = "", string subDomain = "")
        {            
            // Must be set before LoadMessages, which reads it to decide whether to throw.
            _hasDictionary = hasDictionary;

            // With no domain given, the namespace of the concrete class is used and must also
            // match the assembly name.
            var namespaceString = string.IsNullOrEmpty(domain) ? GetType().Namespace : domain ;

            // Runs in the base constructor, before the subclass constructor body has run.
            LoadMessages(namespaceString, subDomain);
            
        }
        
        /// <summary>
        /// Lädt per Reflection alle Messages und speichert sie in einem Dictionary Messages
        /// Der Key ist der von den Messages implementierten Attribute AcceptsAttribute, 
        /// die in Attribute MessageId reprsentiert wird
        /// </summary>       
        private void LoadMessages(string nameSpace,string subdomain = "")
        {
            var nameSpaceString = String.Empty;
            var subDomainString = String.Empty;

            // With a subdomain, types are looked up in nameSpace.subdomain; otherwise in
            // nameSpace.Messages.
            if (!String.IsNullOrEmpty(subdomain))
            {
                nameSpaceString = nameSpace;
                subDomainString = "." + subdomain;
            } else
            {
                nameSpaceString = nameSpace + ".Messages";
                subDomainString = String.Empty;                
            }
            

            var assemblies = AppDomain.CurrentDomain.GetAssemblies();

            foreach (var assembly in assemblies)
            {
                // Only an assembly whose simple name equals nameSpace is scanned, and it must
                // already be loaded in the AppDomain.
                if(assembly.GetName().Name == nameSpace)
                {
                    // Each accepted ID maps to a compiled factory for the class; a duplicate ID
                    // makes ToDictionary throw ArgumentException.
                    Messages = assembly.GetTypes().
                        Where(t => typeof(Message).IsAssignableFrom(t) && t.Namespace == nameSpaceString + subDomainString && !t.IsAbstract).
                        Select(t => new
                        {
                            Keys = t.GetCustomAttributes(typeof(AcceptsAttribute), true).Cast<AcceptsAttribute>().Select(attr => attr.MessageId),
                            Value = Expression.Lambda<Func<Message>>(Expression.Convert(Expression.New(t), typeof(Message))).Compile()
                        }).
                        SelectMany(o => o.Keys.Select(i => new { Key = i, o.Value })).
                        ToDictionary(o => o.Key, v => v.Value);
                }
            }
            // Messages stays null when no matching assembly is found; this throws only when
            // hasDictionary is true.
            if (Messages?.Count > 0)
                return;
            else if(_hasDictionary)
                throw new Exception($"Keine Messages in {nameSpaceString} geladen!");


        }
        /// <summary>
        /// Gets the Messages of the Device
        /// key is the attribute on the message class
        /// value is the correct message
        /// 
        /// </summary>
        public Dictionary<string, Func<Message>> Messages { get; protected set; }

        private bool _dispose;
        private readonly bool _hasDictionary;

        protected Thread WorkerThread { get; set; }
        protected bool ShouldStop { get; set; }


        protected virtual void DoRun() { throw new NotImplementedException(); }

        #region IDisposable Support

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Set before the disposed check so that every call asks the worker to stop.
            ShouldStop = true;
            if (_dispose)
                return;

            if (disposing)
                if (WorkerThread != null && WorkerThread.IsAlive)
                    WorkerThread.Abort();
                
            
            _dispose = true;
        }

        // Dieser Code wird hinzugefügt, um das Dispose-Muster richtig zu implementieren.
        ~Device()
        {
            // Ändern Sie diesen Code nicht. Fügen Sie Bereinigungscode in Dispose(bool disposing) weiter oben ein.
            Dispose(false);
        }
        #endregion
    }
}
