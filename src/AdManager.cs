using UnityEngine;

/// <summary>
/// Holds the ad unit codes as inspector settings; the level select and the ad listener read them.
/// </summary>
public class AdManager : Singleton<AdManager>
{
	public CodigosAnuncio ad = new CodigosAnuncio();
}

[System.Serializable]
public class CodigosAnuncio
{
	public string codigoBanner = "ca-app-pub-0000000000000000/0000000001";
	public string codigoInterestial = "ca-app-pub-0000000000000000/0000000002";

	public string getBannerCode()
	{
		return codigoBanner;
	}

	public string getInterestialCode()
	{
		return codigoInterestial;
	}
}
