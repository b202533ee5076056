/*
 * Enumerates nine World Cup stages in order, from NotStart at zero to WinWorldCup at eight.
 */
using UnityEngine;

public enum WorldCupProcessState{
  NotStart = 0,
  TeamPlay01 = 1,
  TeamPlay02 = 2,
  TeamPlay03 = 3,
  Play1in16 = 4,
  Play1in8 = 5,
  Play1in4 = 6,
  Play1in2 = 7,
  WinWorldCup = 8,
}
