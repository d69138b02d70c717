/*
 * Shared helpers: one turns each public property of a request object into a Config row and hands
 * it to a caller-supplied save action. Two extension methods return an empty string instead of
 * failing when a config key or a date is missing.
 */
using System.Linq.Expressions;
using System.Reflection;
using belmerel.Models;

namespace belmerel.Helpers;

public static class Func
{

    public static void SaveConfig<T>(T request, Action<Config> saveAction)
    {
        // Uses the static type T, so an object passed as its base type contributes only the base
        // type's properties.
        var properties = typeof(T).GetProperties();

        foreach (var item in properties)
        {
            // The key is the BindProperty name when one is set, so it matches the posted form
            // field rather than the C# property name.
            var propertyName = item.GetCustomAttribute<Microsoft.AspNetCore.Mvc.BindPropertyAttribute>()?.Name ?? item.Name;
            
            // A null property yields a null Value, not an empty string.
            var propertyValue = item.GetValue(request)?.ToString();
            
            var description = item.GetCustomAttribute<System.ComponentModel.DataAnnotations.DisplayAttribute>()?.Name ?? propertyName;
            
            saveAction(new Config
            {
                Key = propertyName,
                Value = propertyValue,
                Description = description
            });
        }
    }
    
    public static string GetConfig (this Dictionary<string, string> dictionary, string key) {
            if (dictionary != null && dictionary.ContainsKey(key))
            {
                return dictionary[key];
            }
            else
            {
                return string.Empty;
            }
    }

    public static string GetDateAt(this DateTime? dateTime, string format = "yyyy.MM.dd HH:mm:ss")
    {
        if (dateTime.HasValue)
        {
            return dateTime.Value.ToString(format);
        }
        else
        {
            return string.Empty;
        }
    }
}
