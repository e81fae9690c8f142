[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Express3D.Tests")]
