/*
 * An attribute whose string argument is accepted and then discarded, so it holds no state.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace App.Singletons
{
    internal class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(string str) { }
    }
}
