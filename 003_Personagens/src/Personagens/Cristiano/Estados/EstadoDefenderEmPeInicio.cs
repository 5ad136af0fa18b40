using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados {

    public class EstadoDefenderEmPeInicio : EstadoPersonagem {

        public EstadoDefenderEmPeInicio(Personagem personagem) : base("DefenderEmPeInicio", "Defesa00", personagem) {
        }

        /// <summary>
        /// From guard start the character can walk forward. DefenderEmPeInterromper takes the place
        /// that DefenderEmPe has in the walking lists.
        /// </summary>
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
                "PrepararDashFrente", // Estado do movimento "Esticadinha na laranja"
                "PrepararPuloTras", // Estado do movimento "Pulo back"
                "PrepararPuloFrente", // Estado do movimento "Pulo foward"
                "PrepararPuloReto", // Estado do movimento "Pulo foward"
                "DefenderAbaixado", // Estado do movimento "Defesa Abaixado"
                "DefenderEmPeInterromper", // Estado do movimento "Defesa Em Pé"
                "Abaixar" ,// Estado do movimento "Agachar"
                "AndarFrente"  // Estado do movimento "Gingando"
            };
        }

        protected override void OnInicializar() {
            this.personagem.EstaControlavel = true;
        }

        /// <summary>
        /// The state switches to DefenderEmPeCiclo first. The casts below then act on that new
        /// current state, so this order must stay.
        /// </summary>
        protected override void OnDefendendo() {
            this.personagem.ControladorEstados.TrocarEstado("DefenderEmPeCiclo", 1);
            ((EstadoPersonagem)this.personagem.ControladorEstados.EstadoAtual).Defendeu = true;
            // The new state is marked as having blocked, control is turned off, and the state gets
            // FramesParaFicarControlavel of 15.
            this.personagem.EstaControlavel = false;
            ((EstadoDefenderEmPeCiclo)this.personagem.ControladorEstados.EstadoAtual).FramesParaFicarControlavel = 15;
            // The sprite animation is stepped once right after the state change.
            this.personagem.Sprite.ControladorAnimacoes.Update();
        }

        public override void Update(int frameAtual) {
            personagem.AtualizarFisica();
            // Facing is corrected every frame. The return value is ignored here, unlike in
            // EstadoAndandoTras.
            this.CorrigirLado(false);

            // Guard holds only while the opponent is in an attack state; otherwise it ends through
            // DefenderEmPeFim.
            if (!((EstadoPersonagem)this.adversario.ControladorEstados.EstadoAtual).DeAtaque) {
                personagem.ControladorEstados.TrocarEstado("DefenderEmPeFim", 1);
            }
        }
    }
}
