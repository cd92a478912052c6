// The tests reach the internal World Cup classes (Assets.src.InternationalComp, InternationalCup).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]
