// Stand-in for the screen and mouse of a Unity player: shows the loaded scene as lines of text and
// turns typed commands into the pointer events Unity's event system sends. It holds no game logic.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public class ConsolePlayer
    {
        List<string> shown = new List<string>();

        /// <summary>Runs the first frame, which loads the scene asked for, and shows the whole screen.</summary>
        public List<string> Begin()
        {
            Engine.Frame();
            List<string> output = Drain();
            shown = Screen();
            output.AddRange(shown);
            return output;
        }

        /// <summary>
        /// Runs one command, then one frame, and answers with the sounds and log lines of that
        /// time and the screen lines that went (-) and appeared (+).
        /// </summary>
        public List<string> Run(string command)
        {
            string[] words = command.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string verb = words.Length > 0 ? words[0] : "";
            string argument = words.Length > 1 ? words[1].Trim() : "";
            string answer = null;
            PointerEventData pointer = new PointerEventData(EventSystem.current);

            if (verb == "look") return Screen();
            if (verb == "quit") { Application.Quit(); return new List<string>(); }
            if (verb == "wait")
            {
                float seconds;
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0) return new List<string> { "wait takes a number of seconds" };
                Engine.Frames(seconds);
            }
            else if (verb == "click" || verb == "hover" || verb == "leave" || verb == "slide")
            {
                string name = verb == "slide" ? argument.Split(' ')[0] : argument;
                GameObject target = Engine.ActiveObjects().FirstOrDefault(go => go.name == name);
                float value = 0;
                if (target == null) answer = "there is no " + name + " on the screen";
                else if (Covered(target)) answer = name + " is covered";
                else if (verb == "click" && target.GetComponent<Button>() != null && !target.GetComponent<Button>().IsInteractable()) answer = name + " can't be clicked";
                else if (verb == "slide" && target.GetComponent<Scrollbar>() == null) answer = name + " is not a scrollbar";
                else if (verb == "slide" && !float.TryParse(argument.Substring(name.Length).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value)) answer = "slide takes a scrollbar and a value from 0 to 1";
                if (answer != null) return new List<string> { answer };

                try
                {
                    if (verb == "hover") Send<IPointerEnterHandler>(target, h => h.OnPointerEnter(pointer));
                    else if (verb == "leave") Send<IPointerExitHandler>(target, h => h.OnPointerExit(pointer));
                    else
                    {
                        Send<IPointerDownHandler>(target, h => h.OnPointerDown(pointer));
                        if (verb == "slide") target.GetComponent<Scrollbar>().value = value;
                        Send<IPointerUpHandler>(target, h => h.OnPointerUp(pointer));
                        if (verb == "click") Send<IPointerClickHandler>(target, h => h.OnPointerClick(pointer));
                    }
                }
                catch (Exception e) { Debug.LogException(e); }
            }
            else return new List<string> { "commands: click NAME, hover NAME, leave NAME, slide NAME VALUE, wait SECONDS, look, quit" };

            Engine.Frame();
            List<string> output = Drain();
            List<string> now = Screen();
            output.AddRange(Without(shown, now).Select(line => "- " + line));
            output.AddRange(Without(now, shown).Select(line => "+ " + line));
            shown = now;
            return output;
        }

        /// <summary>One line for each thing shown by the loaded scene's active objects, in hierarchy order.</summary>
        public static List<string> Screen()
        {
            List<string> lines = new List<string>();
            foreach (GameObject go in Engine.ActiveObjects())
                foreach (Component c in go.components)
                {
                    string line = Describe(go, c);
                    if (line != null) lines.Add(line);
                }
            lines.Add("screen: " + UnityEngine.Screen.fullScreenMode + " " + UnityEngine.Screen.width + "x" + UnityEngine.Screen.height);
            lines.AddRange(Application.openedURLs.Select(url => "opened " + url));
            lines.AddRange(io.newgrounds.core.unlockedMedals.Select(id => "medal " + id + " unlocked"));
            return lines;
        }

        static string Describe(GameObject go, Component c)
        {
            Transform parent = go.transform.parent;
            TextMeshProUGUI text = c as TextMeshProUGUI;
            if (text != null && text.enabled && (parent == null || parent.GetComponent<Button>() == null)) return "text " + go.name + ": " + text.text;
            InputField field = c as InputField;
            if (field != null) return "field " + go.name + ": " + field.text;
            Button button = c as Button;
            if (button != null)
            {
                TextMeshProUGUI label = go.transform.childCount > 0 ? go.transform.GetChild(0).GetComponent<TextMeshProUGUI>() : null;
                return "button " + go.name + (label != null ? " \"" + label.text + "\"" : "") + (button.IsInteractable() && !Covered(go) ? "" : " (can't be clicked)");
            }
            Scrollbar bar = c as Scrollbar;
            if (bar != null) return "scrollbar " + go.name + ": " + Number(bar.value);
            Image image = c as Image;
            if (image != null && image.enabled && image.sprite != null) return "image " + go.name + ": " + image.sprite.name;
            AudioSource source = c as AudioSource;
            if (source != null && source.enabled && source.clip != null) return "sound " + go.name + ": " + source.clip.name + " at volume " + Number(source.volume) + (source.mute ? ", muted" : "");
            CanvasGroup group = c as CanvasGroup;
            if (group != null) return "group " + go.name + ": alpha " + Number(group.alpha);
            return null;
        }

        static string Number(float value) { return value.ToString("0.00", CultureInfo.InvariantCulture); }

        /// <summary>
        /// Whether an enabled raycast-target Image drawn later, beside the object or beside one of
        /// its parents, catches the pointer first.
        /// </summary>
        static bool Covered(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                List<Transform> siblings = t.parent != null ? t.parent.children : Engine.roots.Select(root => root.transform).ToList();
                // Any later active Image with raycastTarget on counts as covering, whatever its
                // size or position, whereas Unity's GraphicRaycaster tests only the graphics whose
                // rectangle contains the pointer.
                foreach (Transform later in siblings.Skip(siblings.IndexOf(t) + 1))
                {
                    Image image = later.GetComponent<Image>();
                    if (later.gameObject.activeSelf && image != null && image.enabled && image.raycastTarget) return true;
                }
            }
            return false;
        }

        /// <summary>Sends the event to each enabled component of the object that handles it.</summary>
        static void Send<T>(GameObject target, Action<T> handle)
        {
            // Only the target's own components receive the event; Unity's input module passes a
            // press or click up to the nearest parent that handles it, and it also sends enter and
            // exit to the parents.
            foreach (Component c in target.components.ToArray())
                if (c is T handler && (!(c is Behaviour) || ((Behaviour)c).enabled)) handle(handler);
        }

        static List<string> Drain()
        {
            List<string> output = AudioSource.oneShots.Select(sound => "sound " + sound).Concat(Debug.messages).ToList();
            AudioSource.oneShots.Clear();
            Debug.messages.Clear();
            return output;
        }

        /// <summary>The lines of the first list left over once each line of the second is taken out once.</summary>
        static List<string> Without(List<string> lines, List<string> taken)
        {
            List<string> left = new List<string>(taken);
            List<string> result = new List<string>();
            foreach (string line in lines)
                if (!left.Remove(line)) result.Add(line);
            return result;
        }
    }
}
