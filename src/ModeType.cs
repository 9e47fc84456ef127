public enum ModeType {
    One, Two, Timer, No
}
