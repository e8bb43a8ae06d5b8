public enum ScreenRelatedTweenPosition
{
    Custom,
    Center
}
