using System.Runtime.CompilerServices;

// The tests of the business rules reach the internal classes and members they test.
[assembly: InternalsVisibleTo("HIPS.CommonBusinessLogic.Tests")]
