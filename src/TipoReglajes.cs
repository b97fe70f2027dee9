/// <summary>
/// Which gearbox settings a car uses: ParametrosCoche and EscenaReglajesCajaCambios pick the
/// ReglajesCoche arrays by it.
/// </summary>
public enum TipoReglajes { Formula_1, Rally }

/// <summary>
/// Which wheels ControlCochePlayer drives: front, rear or all four.
/// </summary>
public enum TipoTraccion { Delantera, Trasera, Total }
