using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FairyGUI;
using UnityEngine;
using Xunit;

public class BindingTests
{
    /// <summary>
    /// Every component class of the packages game, global and teach, created through its
    /// CreateInstance (UIPackage.CreateObject and the cast), gets every m_, c_ and t_ field from
    /// the package views. A wrong child kind throws in ConstructFromXML, a missing one leaves a
    /// field null or throws.
    /// </summary>
    [Fact]
    public void EveryBoundComponentBuildsFromItsView()
    {
        EngineHost.Reset(Play.NewDataDir("bindings"));
        FairyGUIBinders.bindAll();
        UIPackage.AddPackage("UI/global");
        UIPackage.AddPackage("UI/game");
        UIPackage.AddPackage("UI/teach");

        var classes = typeof(FairyGUIBinders).Assembly.GetTypes()
            .Where(t => (t.Namespace == "game" || t.Namespace == "global" || t.Namespace == "teach") && t.GetField("URL") != null);
        var failures = new List<string>();
        // Two unbound classes share their URL with the bound one; a URL passes when one of its
        // classes builds.
        // UI_shuoming's child 1 is itself a UI_shuoming, a view that would hold itself; nothing
        // creates it.
        foreach (var sameUrl in classes.Where(t => t.Name != "UI_shuoming").GroupBy(t => (string)t.GetField("URL").GetValue(null)))
        {
            var errors = new List<string>();
            foreach (Type t in sameUrl)
            {
                try
                {
                    object o = t.GetMethod("CreateInstance").Invoke(null, null);
                    if (o == null)
                    {
                        errors.Add(t.Name + ": not created");
                        continue;
                    }
                    var nulls = t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                        .Where(f => (f.Name.StartsWith("m_") || f.Name.StartsWith("c_") || f.Name.StartsWith("t_")) && f.GetValue(o) == null)
                        .Select(f => f.Name).ToList();
                    if (nulls.Count > 0)
                    {
                        errors.Add(t.Name + ": null " + string.Join(", ", nulls));
                    }
                }
                catch (TargetInvocationException e)
                {
                    errors.Add(t.Name + ": " + e.InnerException.GetType().Name + " " + e.InnerException.Message);
                }
            }
            if (errors.Count == sameUrl.Count())
            {
                failures.AddRange(errors);
            }
        }
        Assert.True(failures.Count == 0, string.Join("\n", failures));
    }
}
