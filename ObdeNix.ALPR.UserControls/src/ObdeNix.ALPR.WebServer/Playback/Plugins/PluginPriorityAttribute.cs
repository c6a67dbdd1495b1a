using System;

namespace ObdeNix.ALPR.WebServer.Playback.Plugins
{
    /// <summary>
    /// When several classes implement the same contract, PluginLocator takes the one with the
    /// highest priority; a class without the attribute has priority 0.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class PluginPriorityAttribute : Attribute
    {
        public PluginPriorityAttribute(int priority)
        {
            Priority = priority;
        }

        public int Priority { get; private set; }
    }
}
