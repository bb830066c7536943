/*
 * Data element publishing version, screenplayversion and lokaversion at indices 0, 1 and 2, as
 * boxed copies taken on the first read.
 */
using System.Collections;
using UnityEngine;

public class VersionScript : MASC_DataElement
{
    public int version = 0;
    public int screenplayversion = 0;
    public int lokaversion = 0;

    public override void SetData()
    {
        dataList = new ArrayList();
        dataList.Add(version);
        dataList.Add(screenplayversion);
        dataList.Add(lokaversion);
    }
}
