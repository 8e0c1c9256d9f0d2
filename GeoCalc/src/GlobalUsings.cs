// GeoCalc's Euler transform and number helpers are Melbelix's (002): the same class under the
// name GeoCalc's files use.
global using GcCommon = Melbelix.AnUtil;
global using GcEuleroTrasf = Melbelix.AnEuleroTrasf;
