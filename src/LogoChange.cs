/*
 * Pairs a list of integers with a list of logo strings.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogoChange     
{
    public List<int> iLOG;

    public List<string> logo;
}
