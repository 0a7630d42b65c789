// The tests (tests/Tests.csproj) drive the settings pages and tables through their internal members.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
