using MG2240eBAS2Z.mode;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace MG2240eBAS1Z.Tests
{
    public class XamlBindingTests
    {
        /// <summary>
        /// WPF ignores a binding to a member that is not there, so every {Binding name} of a view
        /// is looked up on the view model that the view sets as its DataContext.
        /// </summary>
        [Fact]
        public void EveryBindingNamesAMemberOfItsViewModel()
        {
            string src = Path.Combine(repositoryRoot(), "src");
            string[] codeBehinds = Directory.GetFiles(src, "*.xaml.cs", SearchOption.AllDirectories).Select(File.ReadAllText).ToArray();
            Type[] types;
            try
            {
                types = typeof(AllData).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // the windows' types need WPF, which the test run may not have
                types = e.Types.Where(t => t != null).ToArray();
            }

            List<string> missing = new List<string>();
            foreach (string view in Directory.GetFiles(src, "*.xaml", SearchOption.AllDirectories))
            {
                string xaml = File.ReadAllText(view);
                MatchCollection bindings = Regex.Matches(xaml, @"\{Binding\s+(\w+)\s*[,}]");
                if (bindings.Count == 0)
                {
                    continue;
                }
                string viewModel = viewModelOf(xaml, codeBehinds);
                Type type = types.FirstOrDefault(t => t.Name == viewModel);
                Assert.True(type != null, Path.GetFileName(view) + " binds, but its view model " + viewModel + " was not found");
                foreach (Match binding in bindings)
                {
                    if (type.GetProperty(binding.Groups[1].Value) == null)
                    {
                        missing.Add(Path.GetFileName(view) + ": " + binding.Groups[1].Value);
                    }
                }
            }
            Assert.Empty(missing);
        }

        /// <summary>
        /// The view model is the element in Page.DataContext, else what the code-behind creates.
        /// </summary>
        private static string viewModelOf(string xaml, string[] codeBehinds)
        {
            Match dataContext = Regex.Match(xaml, @"<Page\.DataContext>\s*<\w+:(\w+)");
            if (dataContext.Success)
            {
                return dataContext.Groups[1].Value;
            }
            string cls = Regex.Match(xaml, @"x:Class=""[\w.]*\.(\w+)""").Groups[1].Value;
            string code = codeBehinds.FirstOrDefault(c => Regex.IsMatch(c, @"partial class " + cls + @"\b")) ?? "";
            return Regex.Match(code, @"new (\w+ViewMode)\(").Groups[1].Value;
        }

        private static string repositoryRoot()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "MG2240eBAS.sln")))
            {
                dir = dir.Parent;
            }
            return dir.FullName;
        }
    }
}
