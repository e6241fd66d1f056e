// Stand-in for the enums of Bit.BlazorUI (+ Extras) that the client names: only the members it uses.
namespace Bit.BlazorUI;

public enum BitAlignment { Start, Center, End, SpaceBetween }

public enum BitSize { Small, Medium, Large }

// Callers also cast QuestionAttemptStatus (3, 4, 5, 7) to BitColor, so the values are fixed.
public enum BitColor { Primary = 0, Tertiary = 2, Info = 3, Success = 4, Warning = 5, Error = 7 }

public enum BitVariant { Fill, Outline, Text }

public enum BitVisibility { Visible, Hidden, Collapsed }

public enum BitTypography { Body1, Body2, H3, H4, H5, H6, Subtitle1 }

public enum BitTextAlign { Start }

public enum BitButtonType { Submit }

public enum BitButtonStyle { Primary, Standard }

public enum BitPanelPosition { End }

public enum BitHorizontalLabelPosition { Before }

// Only taken as a cascading parameter; no member is named.
public enum BitDir { }

public enum BitDataGridAlign { Left, Center }

public enum BitDataGridSortDirection { Ascending, Descending }

public enum BitChartFillingMode { Disabled }

public enum BitChartInteractionMode { Index, Nearest }

public enum BitChartPosition { Top }
