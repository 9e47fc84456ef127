public enum Weather {
    Sun, Nightfall, Fog
}
