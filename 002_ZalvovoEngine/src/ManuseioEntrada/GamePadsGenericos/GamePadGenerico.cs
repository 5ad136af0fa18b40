using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Xna.Framework.Input;

namespace Zalvovo.Engine.ManuseioEntrada.GamePadsGenericos
{
    /// <summary>
    /// Um controle genérico conectado, lido pelo Joystick do XNA (MonoGame) no seu índice.
    /// </summary>
    public class GamePadGenerico
    {
        /// <summary>
        /// Índice do controle no Joystick do XNA.
        /// </summary>
        public int Device { get; private set; }

        /// <summary>
        /// Identificador do modelo do controle, com o índice no último byte (distingue dois controles iguais).
        /// </summary>
        public Guid GuidInstancia { get; private set; }

        public JoystickCapabilities Capacidades { get; private set; }

        /// <summary>
        /// Estado do controle lido na construção deste objeto.
        /// </summary>
        public JoystickState Estado { get; private set; }

        /// <summary>
        /// Ângulo do direcional em centésimos de grau, a partir de cima no sentido horário; -1 quando solto.
        /// </summary>
        public int AnguloDirecional
        {
            get
            {
                if (Estado.Hats.Length == 0)
                    return -1;

                JoystickHat direcional = Estado.Hats[0];
                int x = (direcional.Right == ButtonState.Pressed ? 1 : 0) - (direcional.Left == ButtonState.Pressed ? 1 : 0);
                int y = (direcional.Up == ButtonState.Pressed ? 1 : 0) - (direcional.Down == ButtonState.Pressed ? 1 : 0);
                if (x == 0 && y == 0)
                    return -1;

                double graus = Math.Atan2(x, y) * 180.0 / Math.PI;
                return (int)Math.Round((graus + 360.0) % 360.0 * 100.0);
            }
        }

        public GamePadGenerico(int device)
        {
            Device = device;
            Capacidades = Joystick.GetCapabilities(device);
            Estado = Joystick.GetState(device);

            byte[] bytes = new byte[16];
            string identificador = Capacidades.Identifier ?? string.Empty;
            for (int i = 0; i < identificador.Length / 2 && i < 15; i++)
                byte.TryParse(identificador.Substring(i * 2, 2), NumberStyles.HexNumber, null, out bytes[i]);
            bytes[15] = (byte)device;
            GuidInstancia = new Guid(bytes);
        }

        /// <summary>
        /// Valor de um eixo entre 0 e 65535 (centro em 32767,5); 32767,5 se o eixo não existe.
        /// </summary>
        public float Eixo(int indice)
        {
            int[] eixos = Estado.Axes;
            return indice < eixos.Length ? eixos[indice] + 32768f : 32767.5f;
        }

        public static IEnumerable<GamePadGenerico> GamePadsGenericosConectados
        {
            get
            {
                for (int i = 0; i <= Joystick.LastConnectedIndex; i++)
                {
                    var gamePadGenerico = new GamePadGenerico(i);
                    if (gamePadGenerico.Capacidades.IsConnected)
                        yield return gamePadGenerico;
                }
            }
        }
    }
}
