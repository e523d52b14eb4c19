/*
 * Marks a class, property or method with an event name and an optional Properties text; one member
 * may carry several such attributes, and derived classes do not inherit them.
 */
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Services;

namespace LanvoBex.Mobile.Core
{
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = true, Inherited = false)]
  public class EventTrackAttribute : Attribute
  {
    public EventTrackAttribute(string name)
    {
      Name = name;
    }
    public string Name { get; set; }

    public string Properties { get; set; }


    public Dictionary<string, string> GetProperties()
    {
      var properties = new Dictionary<string, string>();

      if (!string.IsNullOrWhiteSpace(Properties))
      {
        foreach (var p in Properties.Split("&"))
        { }
      }

      return properties;
    }
  }

}
