// The Euler (east-north-up) transform of the Cassini conversions is Melbelix's (002), under the
// name AnConvertCoord uses.
extern alias MelbelixLib;
global using AnEuleroTrasf = MelbelixLib::Melbelix.AnEuleroTrasf;
