/*
 * Orders EnvDTE projects alphabetically by name, for use wherever an IComparer<Project> is
 * accepted, such as List.Sort.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using EnvDTE;
using EnvDTE80;
using Extensibility;
using Microsoft.VisualStudio.CommandBars;

namespace RegexFindAndReplace
{
    class ProjectComparer : IComparer<Project>
    {
        int IComparer<Project>.Compare(Project x, Project y)
        {
            // Uses current-culture string ordering; a null x, y or x.Name throws, while a null
            // y.Name sorts x after y.
            return x.Name.CompareTo(y.Name);
        }
    }
	
}
