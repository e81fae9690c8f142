using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Express3D.Tests")]
