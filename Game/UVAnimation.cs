/*
 * A flip-book that changes a sprite's image through frames looked up by name, one frame per
 * frameDuration. Init must run before UpdateTo does anything, and Play restarts at frame 0.
 * UpdateTo is meant to be called once per frame and returns true only when a ONCE cycle completes.
 */
using UnityEngine;

[System.Serializable]
public class UVAnimation {
    /// <summary>
    /// LOOP wraps back to frame 0, ONCE reports that it finished, and KEEP holds the last frame. A
    /// mode never assigned (0) loops.
    /// </summary>
    public enum Mode {
        LOOP = 1,
        ONCE = 2,
        KEEP = 3,
    }

    public string name;
    public string[] frameNames;
    public float frameDuration;
    public Mode mode;

    Image[] _images;
    int _index = 0;

    bool _isPlaying = false;

    private int _size;

    private float _timeCount = 0;

    private bool _inited = false;

    public void Init(Shader shader)
    {
        // A null list becomes empty, so UpdateTo keeps returning false.
        if (frameNames == null) {
            frameNames = new string[0];
        }
        _size = frameNames.Length;
        _images = new Image[_size];
        for (int i = 0; i < _size; i++) {
            // Frames are looked up in ResourcesManager with the shader passed to Init.
            _images[i] = ResourcesManager.instance.FindImage(frameNames[i], shader);
        }
        _isPlaying = false;
        _index = 0;
        _inited = true;
        _timeCount = 0;
    }

    public bool isPlaying {
        get { return _isPlaying; }
    }

    public void Play()
    {
        _isPlaying = true;
        _timeCount = 0;
        _index = 0;
    }

    public bool UpdateTo(Sprite sprite)
    {
        if (!_inited || _images == null || _images.Length == 0) {
            return false;
        }
        // Changes at most one frame per call, and only when the time strictly exceeds
        // frameDuration. Leftover time is kept: 0.13 with a frameDuration of 0.1 leaves 0.03.
        if (_timeCount > frameDuration) {
            // Shows the current index before incrementing it, so the first change shows frame 0.
            sprite.SetImage(_images[_index]);
            _timeCount -= frameDuration;
            _index++;
            // When the index runs past the last frame: LOOP and unknown modes go back to 0, ONCE
            // also goes back but returns true, and KEEP steps back to the last frame, which it
            // sets again on later changes.
            if (_index == _size) {
                switch (mode) {
                case Mode.LOOP:
                default:
                    _index = 0;
                    return false;
                case Mode.ONCE:
                    _index = 0;
                    return true;
                case Mode.KEEP:
                    _index--;
                    return false;
                }
            }
        }
        _timeCount += Time.deltaTime;
        return false;
    }
}
