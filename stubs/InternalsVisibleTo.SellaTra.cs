/*
 * STAND-IN helper: lets SellaTra's tests read what an upload left in a simulated instrument.
 */
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SellaTra.Tests")]
