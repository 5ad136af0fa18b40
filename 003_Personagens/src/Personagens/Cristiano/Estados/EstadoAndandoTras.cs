using System;
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados {

    public class EstadoAndandoTras : EstadoPersonagem {

        public EstadoAndandoTras(Personagem personagem) : base("AndandoTras", "AndaTras", personagem) {
        }
        
        /// <summary>
        /// Read through Constantes on every access. Finalizar compares against the value read at
        /// that moment.
        /// </summary>
        private float VelocidadeHorizontal { get { return Constantes.Cristiano.Float("AndandoTras.VelocidadeHorizontal"); } }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis() {
            return new List<string> {
                "Especial2EmPe", // Estado do ataque "Tiro Cubano"
                "Especial1EmPe", // Estado do ataque "Golinho Solitario"
                "TrafBaixoTrasEmPe", // Estado do ataque "Nunca te De Bebida"
                "TrafBaixoEmPe", // Estado do ataque "Alto Volume"
                "TrafCimaEmPe", // Estado do ataque "Tapa de Jupiter"
                "Agarrar", // Estado do ataque "Agarrao"
                "TrafFrenteEmPe", // Estado do ataque "Soja"
                "TrafTrasEmPe", // Estado do ataque "Forca do Dragao"
                "TrafEmPe", // Estado do ataque "Baforada"
                "PrepararDashTras", // Estado do movimento "Esticadinha no caju"
                "PrepararPuloTras", // Estado do movimento "Pulo back"
                "PrepararPuloFrente", // Estado do movimento "Pulo foward"
                "PrepararPuloReto", // Estado do movimento "Pulo foward"
                "DefenderAbaixado", // Estado do movimento "Defesa Abaixado"
                "DefenderEmPe", // Estado do movimento "Defesa Em Pé"
                "Abaixar", // Estado do movimento "Agachar"
                "PararAndarTras"  // Estado do movimento "Parar Ando pra Tras"
            };
        }

        protected override void OnInicializar() {
            this.personagem.EstaControlavel = true;
            this.personagem.AplicarFisica(this.VelocidadeHorizontal, 0, 0, 0, 0, 0, true);
        }

        public override void Finalizar() {
            // Velocity is cleared only if its magnitude still equals the walking speed; any other
            // speed is left as it is.
            if (Math.Abs(personagem.Velocidade.X) == Math.Abs(this.VelocidadeHorizontal)) {
                personagem.Velocidade = Microsoft.Xna.Framework.Vector2.Zero;
            }
        }

        public override void Update(int frameAtual) {
            // Physics advance before the side check, so the check uses this frame's position.
            personagem.AtualizarFisica();
            // CorrigirLado(false) returning true means the character now walks toward the
            // opponent, so the state becomes AndandoFrente.
            bool deveTornarAndarParaFrente = CorrigirLado(false);

            if (deveTornarAndarParaFrente) {
                personagem.ControladorEstados.TrocarEstado("AndandoFrente", 1);
            }
        }
    }
}
