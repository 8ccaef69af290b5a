/*
 * Declares the wizard navigation contract: next and previous events, their enable flags, and an
 * event that asks for a page to be shown.
 */
using System;
using GenericDelegates = Vector.DaVinci.ProjectMerge.LinqHelper.GenericDelegates;

namespace Vector.DaVinci.Wizard
{
    interface INavigationControl
    {
        event GenericDelegates.Action Next;
        event GenericDelegates.Action Previous;

        bool EnableNext { get; set; }
        bool EnablePrevious { get; set; }

        /// <summary>
        /// This uses System.Action&lt;IPage&gt;, while Next and Previous use the aliased
        /// GenericDelegates.Action type.
        /// </summary>
        event Action<IPage> ShowPage;
    }  
}
