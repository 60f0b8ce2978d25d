/*
 * Builds objects of one stored Type through Activator.CreateInstance, and can keep one shared
 * instance that the parameterless create methods reuse. ActivateSingleton sets that instance and
 * ReleaseInstance clears it, both under a lock on the activator itself; the create methods only
 * read it. Constructor failures, which Activator reports as TargetInvocationException, are
 * rethrown as InvalidProgramException carrying the constructor's own exception.
 */
using System;
using System.Reflection;

namespace Lanvemex.Infrastructure
{
    /// <summary>
    /// Wraps one configured type. After ActivateSingleton succeeds, the held instance is returned
    /// by the parameterless CreateInstance methods instead of a new one.
    /// </summary>
    internal sealed class InstanceActivator
    {
        private readonly Type m_type;
        /// <summary>
        /// Null until ActivateSingleton succeeds, and null again after ReleaseInstance.
        /// </summary>
        private object m_instance;

        public InstanceActivator(Type type)
        {
            m_type = type;
        }

        public bool ActivateSingleton()
        {
            lock (this)
            {
                // Each call builds a fresh object and replaces any instance held before.
                m_instance = Activator.CreateInstance(m_type);
                return m_instance != null;
            }
        }

        public void ReleaseInstance()
        {
            lock (this)
            {
                m_instance = null;
            }
        }

        public T CreateInstance<T>()
        {
            // With a shared instance present no object is built, and the cast to T throws
            // InvalidCastException if the instance does not fit T.
            if (m_instance != null)
                return (T)m_instance;
            try
            {
                return (T)Activator.CreateInstance(m_type);
            }
            catch (TargetInvocationException ex)
            {
                throw new InvalidProgramException("Creating an instance of " + m_type + " failed.", ex.InnerException);
            }
        }

        public object CreateInstance()
        {
            if (m_instance != null)
                return m_instance;
            try
            {
                return Activator.CreateInstance(m_type);
            }
            catch (TargetInvocationException ex)
            {
                throw new InvalidProgramException("Creating an instance of " + m_type + " failed.", ex.InnerException);
            }
        }

        public T CreateInstance<T>(object[] args)
        {
            // While a shared instance is held, the argument overload refuses to run instead of
            // returning that instance.
            if (m_instance != null)
                throw new InvalidOperationException("An instance has already been created.");
            try
            {
                return (T)Activator.CreateInstance(m_type, args);
            }
            catch (TargetInvocationException ex)
            {
                throw new InvalidProgramException("Creating an instance with arguments of " + m_type + " failed.", ex.InnerException);
            }
        }
    }
}
