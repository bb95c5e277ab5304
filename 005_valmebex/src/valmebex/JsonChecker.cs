namespace valmebex
{
    /// <summary>
    /// Tells whether a text is one well-formed JSON value (RFC 8259: object, array, string,
    /// number, true, false or null, with optional white space around it). Written from its caller
    /// (Serializer.isValidJson).
    /// </summary>
    public class JsonChecker : java.lang.Object
    {
        private string _text;

        private int _index;

        public JsonChecker()
        {
        }

        public virtual bool checkString(string json)
        {
            if (json == null)
            {
                return false;
            }
            _text = json;
            _index = 0;
            if (!value(0))
            {
                return false;
            }
            skipWhite();
            return _index == _text.Length;
        }

        private void skipWhite()
        {
            while (_index < _text.Length && (_text[_index] == ' ' || _text[_index] == '\t' || _text[_index] == '\n' || _text[_index] == '\r'))
            {
                _index++;
            }
        }

        private bool literal(string word)
        {
            if (string.CompareOrdinal(_text, _index, word, 0, word.Length) != 0)
            {
                return false;
            }
            _index += word.Length;
            return true;
        }

        private bool value(int depth)
        {
            // Deep nesting is refused rather than risking the stack.
            if (depth > 512)
            {
                return false;
            }
            skipWhite();
            if (_index >= _text.Length)
            {
                return false;
            }
            char c = _text[_index];
            switch (c)
            {
                case '{':
                    return obj(depth);
                case '[':
                    return array(depth);
                case '"':
                    return str();
                case 't':
                    return literal("true");
                case 'f':
                    return literal("false");
                case 'n':
                    return literal("null");
                default:
                    return number();
            }
        }

        private bool obj(int depth)
        {
            _index++;
            skipWhite();
            if (_index < _text.Length && _text[_index] == '}')
            {
                _index++;
                return true;
            }
            while (true)
            {
                skipWhite();
                if (_index >= _text.Length || _text[_index] != '"' || !str())
                {
                    return false;
                }
                skipWhite();
                if (_index >= _text.Length || _text[_index] != ':')
                {
                    return false;
                }
                _index++;
                if (!value(depth + 1))
                {
                    return false;
                }
                skipWhite();
                if (_index >= _text.Length)
                {
                    return false;
                }
                if (_text[_index] == '}')
                {
                    _index++;
                    return true;
                }
                if (_text[_index] != ',')
                {
                    return false;
                }
                _index++;
            }
        }

        private bool array(int depth)
        {
            _index++;
            skipWhite();
            if (_index < _text.Length && _text[_index] == ']')
            {
                _index++;
                return true;
            }
            while (true)
            {
                if (!value(depth + 1))
                {
                    return false;
                }
                skipWhite();
                if (_index >= _text.Length)
                {
                    return false;
                }
                if (_text[_index] == ']')
                {
                    _index++;
                    return true;
                }
                if (_text[_index] != ',')
                {
                    return false;
                }
                _index++;
            }
        }

        private bool str()
        {
            _index++;
            while (_index < _text.Length)
            {
                char c = _text[_index++];
                if (c == '"')
                {
                    return true;
                }
                if (c < ' ')
                {
                    return false;
                }
                if (c == '\\')
                {
                    if (_index >= _text.Length)
                    {
                        return false;
                    }
                    char e = _text[_index++];
                    if (e == 'u')
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            if (_index >= _text.Length || System.Uri.IsHexDigit(_text[_index]) == false)
                            {
                                return false;
                            }
                            _index++;
                        }
                    }
                    else if ("\"\\/bfnrt".IndexOf(e) < 0)
                    {
                        return false;
                    }
                }
            }
            return false;
        }

        private bool digits()
        {
            int start = _index;
            while (_index < _text.Length && _text[_index] >= '0' && _text[_index] <= '9')
            {
                _index++;
            }
            return _index > start;
        }

        private bool number()
        {
            if (_text[_index] == '-')
            {
                _index++;
            }
            if (_index >= _text.Length)
            {
                return false;
            }
            if (_text[_index] == '0')
            {
                _index++;
            }
            else if (!digits())
            {
                return false;
            }
            if (_index < _text.Length && _text[_index] == '.')
            {
                _index++;
                if (!digits())
                {
                    return false;
                }
            }
            if (_index < _text.Length && (_text[_index] == 'e' || _text[_index] == 'E'))
            {
                _index++;
                if (_index < _text.Length && (_text[_index] == '+' || _text[_index] == '-'))
                {
                    _index++;
                }
                if (!digits())
                {
                    return false;
                }
            }
            return true;
        }
    }
}
