/*
 * Plain data types: a result with a code, a message and a tree of HomeFunction nodes, and a
 * separate HomePath tree of value and code pairs.
 */
using System.Collections.Generic;
using System.Linq;

namespace LanvoBex.Mobile.Core.ViewModels.Home
{
    #region Model+Function

    public class HomeFunctionResult
    {
        public int Code { get; set; }

        public string Message { get; set; }

        public List<HomeFunction> Functions { get; set; }
    }

    public class HomeFunction
    {
        public HomeFunction(string code, string name)
        {
            Code = code;
            Name = name;
        }

        /// <summary>
        /// Copies the code and name and converts the whole WMFuction child tree recursively. When
        /// there are no children, Children stays null rather than empty.
        /// </summary>
        public HomeFunction(WMFuction wmFunction)
            :this(wmFunction.Code, wmFunction.Name)
        {
            if (wmFunction.Children != null)
            {
                Children = wmFunction.Children.Select(c => new HomeFunction(c)).ToList();
            }
        }

        public string Code { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Neither constructor sets Path.
        /// </summary>
        public string Path { get; set; }

        public List<HomeFunction> Children { get; set; }
    }

    public class HomePath
    {
        public string Value { get; set; }

        public string Code { get; set; }

        public List<HomePath> Children { get; set; }
    }

    #endregion 
}
