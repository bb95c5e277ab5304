namespace valmebex.mitavik
{
    /// <summary>
    /// Checks that a string is one complete JSON value (RFC 8259): objects, arrays, strings with
    /// escapes, numbers, true, false and null, with white space between tokens. The containers
    /// open at any point are kept on a mode stack (Array, Object or Key).
    /// </summary>
    public class JsonChecker : java.lang.Object
    {
        private readonly java.util.Stack __modes = new java.util.Stack();
        private string __json;
        private int __index;

        public virtual bool checkString(string json)
        {
            if (json == null)
            {
                return false;
            }
            this.__json = json;
            this.__index = 0;
            this.__modes.clear();
            this.__modes.push(JsonCheckerMode.Done);
            if (!this.checkValue())
            {
                return false;
            }
            this.skipWhiteSpace();
            return this.__index == json.Length && this.__modes.pop() == JsonCheckerMode.Done;
        }

        private void skipWhiteSpace()
        {
            while (this.__index < this.__json.Length)
            {
                char c = this.__json[this.__index];
                if (c != ' ' && c != '\t' && c != '\n' && c != '\r')
                {
                    return;
                }
                this.__index++;
            }
        }

        private bool checkValue()
        {
            this.skipWhiteSpace();
            if (this.__index >= this.__json.Length)
            {
                return false;
            }
            char c = this.__json[this.__index];
            if (c == '{')
            {
                return this.checkObject();
            }
            if (c == '[')
            {
                return this.checkArray();
            }
            if (c == '"')
            {
                return this.checkStringToken();
            }
            if (c == '-' || (c >= '0' && c <= '9'))
            {
                return this.checkNumber();
            }
            return this.checkLiteral("true") || this.checkLiteral("false") || this.checkLiteral("null");
        }

        private bool checkLiteral(string literal)
        {
            if (string.CompareOrdinal(this.__json, this.__index, literal, 0, literal.Length) == 0)
            {
                this.__index += literal.Length;
                return true;
            }
            return false;
        }

        private bool checkObject()
        {
            this.__index++;
            this.__modes.push(JsonCheckerMode.Key);
            this.skipWhiteSpace();
            if (this.__index < this.__json.Length && this.__json[this.__index] == '}')
            {
                this.__index++;
                this.__modes.pop();
                return true;
            }
            while (true)
            {
                this.skipWhiteSpace();
                if (this.__index >= this.__json.Length || this.__json[this.__index] != '"' || !this.checkStringToken())
                {
                    return false;
                }
                this.skipWhiteSpace();
                if (this.__index >= this.__json.Length || this.__json[this.__index] != ':')
                {
                    return false;
                }
                this.__index++;
                this.__modes.pop();
                this.__modes.push(JsonCheckerMode.Object);
                if (!this.checkValue())
                {
                    return false;
                }
                this.skipWhiteSpace();
                if (this.__index >= this.__json.Length)
                {
                    return false;
                }
                char c = this.__json[this.__index++];
                if (c == '}')
                {
                    this.__modes.pop();
                    return true;
                }
                if (c != ',')
                {
                    return false;
                }
                this.__modes.pop();
                this.__modes.push(JsonCheckerMode.Key);
            }
        }

        private bool checkArray()
        {
            this.__index++;
            this.__modes.push(JsonCheckerMode.Array);
            this.skipWhiteSpace();
            if (this.__index < this.__json.Length && this.__json[this.__index] == ']')
            {
                this.__index++;
                this.__modes.pop();
                return true;
            }
            while (true)
            {
                if (!this.checkValue())
                {
                    return false;
                }
                this.skipWhiteSpace();
                if (this.__index >= this.__json.Length)
                {
                    return false;
                }
                char c = this.__json[this.__index++];
                if (c == ']')
                {
                    this.__modes.pop();
                    return true;
                }
                if (c != ',')
                {
                    return false;
                }
            }
        }

        private bool checkStringToken()
        {
            this.__index++;
            while (this.__index < this.__json.Length)
            {
                char c = this.__json[this.__index++];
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
                    if (this.__index >= this.__json.Length)
                    {
                        return false;
                    }
                    char e = this.__json[this.__index++];
                    if (e == 'u')
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            if (this.__index >= this.__json.Length || global::System.Uri.IsHexDigit(this.__json[this.__index]) == false)
                            {
                                return false;
                            }
                            this.__index++;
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

        private bool checkNumber()
        {
            int start = this.__index;
            if (this.__json[this.__index] == '-')
            {
                this.__index++;
            }
            if (this.__index >= this.__json.Length)
            {
                return false;
            }
            if (this.__json[this.__index] == '0')
            {
                this.__index++;
            }
            else if (!this.skipDigits())
            {
                return false;
            }
            if (this.__index < this.__json.Length && this.__json[this.__index] == '.')
            {
                this.__index++;
                if (!this.skipDigits())
                {
                    return false;
                }
            }
            if (this.__index < this.__json.Length && (this.__json[this.__index] == 'e' || this.__json[this.__index] == 'E'))
            {
                this.__index++;
                if (this.__index < this.__json.Length && (this.__json[this.__index] == '+' || this.__json[this.__index] == '-'))
                {
                    this.__index++;
                }
                if (!this.skipDigits())
                {
                    return false;
                }
            }
            return this.__index > start;
        }

        private bool skipDigits()
        {
            int start = this.__index;
            while (this.__index < this.__json.Length && this.__json[this.__index] >= '0' && this.__json[this.__index] <= '9')
            {
                this.__index++;
            }
            return this.__index > start;
        }
    }
}
