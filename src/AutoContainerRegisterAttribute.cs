/*
 * Marks classes that CoreLifetimeScope registers in its container during Configure.
 */
using System;

namespace NORDEVEX
{
    [AttributeUsage(AttributeTargets.Class)]
    public class AutoContainerRegisterAttribute : Attribute
    {
        
    }
}
