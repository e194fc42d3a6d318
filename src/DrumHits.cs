/*
 * Holds a list of hit times seeded with one entry of 1 minute 12.1 seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class DrumHits
{
    public List<TimeSpan> DrumHitList;

	public DrumHits()
	{
        DrumHitList = new List<TimeSpan>();
        DrumHitList.Add(new TimeSpan(0, 0, 1, 12, 100));
	}	
}
