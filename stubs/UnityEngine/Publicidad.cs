// Stand-in for the ad service (Admob interstitials): shows nothing.
public static class Publicidad
{
	public static void IniciarIntersticialAdmob() { }

	public static void MostrarIntersticialAdmob() { }
}
