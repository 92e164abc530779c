public enum GameMode { Career, LapMode, Arena, TimeTrial }
public enum LevelState { PlayerReady, Initialize, ReadyToStart, GameStart, Paused, Finished, Timeout, GameOver }
public enum Control { Auto, Gyro, GyroManual, Manual }
public enum CarName { Sirocco, Corsa }
public enum AdLocation { Menu, Level }
public enum AfterSync { None }
public enum SyncState { N, D, R }
public enum SignType { Left, Right }
public enum Resolutions { R16_9, R16_10, R5_3, R3_2, R4_3 }
